using UnityEngine;

public class ParticalcollissionStake : MonoBehaviour {
	/// <summary>
	/// Static hit counters are shared by every instance; Start clears them for each level.
	/// </summary>
	public static int i = 0;
	public static int j = 0;
	public static int k = 0;
	public static int f = 0;
	
	public GameObject Fire1;
	public GameObject Fire2;

	public GAMEStates states;

	public bool isact1;
	public bool isact2;

	void Start ()
	{
		isact1 = false;
		isact2 = false;
		i = 0;
		j = 0;
	}
	void Update ()
	{
		// The level finishes only once both fires are out. After that, isfinish is called every
		// frame, and its counter guard absorbs the repeats.
		if (isact1 && isact2) 
		{
				states.isfinish();
		}

	}
	
	public void OnParticleCollision(GameObject other)
	{
		if (other.tag == "DestroyFire1")
		{
			i++;
			// 500 hits shrink the fire, and 1000 hide it and mark it as out.
			if( i >= 500)
			{
				Fire1.GetComponent<EllipsoidParticleEmitter>().minSize = 10;
			}	
			if(i >= 1000)
			{	
				Fire1.GetComponent<EllipsoidParticleEmitter>().minSize = 0;
				Fire1.GetComponent<EllipsoidParticleEmitter>().maxSize = 0;
				
				isact1 =true;
			}
			
			print (i);	
		}
		if(other.tag =="DestroyFire2")
		{
			j++;
			if( j >= 500)
			{
				Fire2.GetComponent<EllipsoidParticleEmitter>().minSize = 10;
			}
			if(j >= 1000)
			{	
				Fire2.GetComponent<EllipsoidParticleEmitter>().minSize = 0;
				Fire2.GetComponent<EllipsoidParticleEmitter>().maxSize = 0;
				
				isact2 =true;
			}
			
			print (j);	
		}
		
	} 
}
