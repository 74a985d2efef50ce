/*
 * Counts particle hits on objects tagged DestroyFire1 or DestroyFire2 and shrinks the matching
 * fire. At 500 hits the emitter's minSize becomes 10, and at 1000 both sizes become 0. Only the
 * Fire1 path then calls states.isfinish.
 */
using UnityEngine;

public class Particalcollission : MonoBehaviour {
	/// <summary>
	/// The counters are static, so every instance shares them; Start clears them for each level.
	/// </summary>
	public static int fire1Hits = 0;
	public static int fire2Hits = 0;
	public static int k = 0;
	public static int f = 0;
	
	public GameObject Fire1;
	public GameObject Fire2;
	
	public GAMEStates states;
	
	void Start ()
	{
		fire1Hits = 0;
		fire2Hits = 0;
	}
	void Update ()
	{
	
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
			// Every Fire1 hit past 1000 repeats this block and calls isfinish again, which
			// GAMEStates ignores while counter1 is nonzero.
			if(fire1Hits >= 1000)
			{	
				Fire1.GetComponent<EllipsoidParticleEmitter>().minSize = 0;
				Fire1.GetComponent<EllipsoidParticleEmitter>().maxSize = 0;
				states.isfinish();
				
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
			}
			
			print (fire2Hits);	
		}
		
	} 
}
