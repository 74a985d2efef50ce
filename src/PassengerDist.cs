/*
 * Once PlayerBus.IsBusEnter1 is set, walks the passenger toward targit at 4 units per second using
 * the Walk controller. When within 5 units, the bus Rigidbody becomes non-kinematic again and the
 * passenger and buscol are hidden.
 */
using UnityEngine;

public class PassengerDist : MonoBehaviour {
	
	RaycastHit hit;
	
	public Transform targit;
	
	public RuntimeAnimatorController Walk;
	
	public Animator anim;
	
	public GameObject playerbus;
	public GameObject Passenger;
	public GameObject buscol;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (PlayerBus.IsBusEnter1) 
		{
				transform.position = Vector3.MoveTowards (transform.position, targit.position, 4f * Time.deltaTime);
				
				anim.runtimeAnimatorController = Walk;   
		}   
		
		
		// This distance test runs every frame, even before the flag is set.
		float Distance = Vector3.Distance (targit.position, transform.position); 
		
		
		print ("Ditance" + Distance);
		
		
		if( Distance < 5 )
		{
			
			playerbus.GetComponent<Rigidbody>().isKinematic =false;
			
			Passenger.SetActive(false);
			buscol.SetActive(false);
			
		}
	}
}
