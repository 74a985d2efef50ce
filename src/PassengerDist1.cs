/*
 * Once PlayerBus.IsBusEnter2 is set, moves the passenger toward targit at 4 units per second with
 * the Walk controller. Within 5 units, it releases the bus Rigidbody from kinematic and hides the
 * passenger and buscol.
 */
using UnityEngine;

public class PassengerDist1 : MonoBehaviour {
	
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
		if (PlayerBus.IsBusEnter2) 
		{
			transform.position = Vector3.MoveTowards (transform.position, targit.position, 4f * Time.deltaTime);
			
			
			
			anim.runtimeAnimatorController = Walk;    
		}   
		
		
		// Measured every frame whether or not the passenger is walking yet.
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
