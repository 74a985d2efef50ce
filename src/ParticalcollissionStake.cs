/*
 * Counts particle hits per tagged fire like Particalcollission, shrinking a fire at 500 hits and
 * removing it at 1000. Instead of finishing directly, it sets isact1 or isact2, and Update calls
 * states.isfinish only once both fires are out.
 */
using UnityEngine;

public class ParticalcollissionStake : MonoBehaviour {
	/// <summary>
	/// Static hit counters are shared by every instance; Start clears them for each level.
	/// </summary>
	public static int fire1Hits = 0;
	public static int fire2Hits = 0;
	public static int k = 0;
	public static int f = 0;
	
	public GameObject Fire1;
	public GameObject Fire2;

	public GAMEStates states;

	public bool isact1;
	public bool isact2;

	/// <summary>
	/// Clears the shared static counters and both flags when the scene starts.
	/// </summary>
	void Start ()
	{
		isact1 = false;
		isact2 = false;
		fire1Hits = 0;
		fire2Hits = 0;
	}
	void Update ()
	{
		// Both flags stay true, so isfinish is called every frame afterwards. Its counter1 check
		// makes calls during the countdown do nothing.
		if (isact1 && isact2) 
		{
				states.isfinish();
		}

	}
	
	public void OnParticleCollision(GameObject other)
	{
		if (other.tag == "DestroyFire1")
		{
			fire1Hits++;
			if( fire1Hits >= 500)
			{
				Fire1.GetComponent<EllipsoidParticleEmitter>().minSize = 10;
			}	
			if(fire1Hits >= 1000)
			{	
				Fire1.GetComponent<EllipsoidParticleEmitter>().minSize = 0;
				Fire1.GetComponent<EllipsoidParticleEmitter>().maxSize = 0;
				
				isact1 =true;
			}
			
			print (fire1Hits);	
		}
		if(other.tag =="DestroyFire2")
		{
			fire2Hits++;
			if( fire2Hits >= 500)
			{
				Fire2.GetComponent<EllipsoidParticleEmitter>().minSize = 10;
			}
			if(fire2Hits >= 1000)
			{	
				Fire2.GetComponent<EllipsoidParticleEmitter>().minSize = 0;
				Fire2.GetComponent<EllipsoidParticleEmitter>().maxSize = 0;
				
				isact2 =true;
			}
			
			print (fire2Hits);	
		}
		
	} 
}
