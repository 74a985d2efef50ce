using UnityEngine;

public class Particalcollission : MonoBehaviour {
	/// <summary>
	/// The counters are static, so every instance shares them; Start clears them for each level.
	/// </summary>
	public static int i = 0;
	public static int j = 0;
	public static int k = 0;
	public static int f = 0;
	
	public GameObject Fire1;
	public GameObject Fire2;
	
	public GAMEStates states;
	
	void Start ()
	{
		i = 0;
		j = 0;
	}
	void Update ()
	{
	
	}
	
	public void OnParticleCollision(GameObject other)
	{
		if (other.tag == "DestroyFire1")
		{
			i++;
			// 500 hits shrink the fire, and 1000 hide it. Only Fire1 going out completes the
			// level.
			if( i >= 500)
			{
				Fire1.GetComponent<EllipsoidParticleEmitter>().minSize = 10;
			}	
			if(i >= 1000)
			{	
				Fire1.GetComponent<EllipsoidParticleEmitter>().minSize = 0;
				Fire1.GetComponent<EllipsoidParticleEmitter>().maxSize = 0;
				states.isfinish();
				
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
			}
			
			print (j);	
		}
		
	} 
}
