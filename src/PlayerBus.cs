/*
 * Stops the bus at triggers named BusCol1 to BusCol3 by making its Rigidbody kinematic and setting
 * the matching static flag. Flags 1 and 2 start PassengerDist and PassengerDist1, and BusCol3
 * completes the level through states.isfinish.
 */
using UnityEngine;

public class PlayerBus : MonoBehaviour {
	
	public static bool IsBusEnter1;
	public static bool IsBusEnter2;
	public static bool IsBusEnter3;

	public GAMEStates states;
	// Use this for initialization
	void Start () 
	{
		// Static flags persist across scene loads, so Start clears them.
		IsBusEnter1 = false;
		IsBusEnter2 = false;
		IsBusEnter3 = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.name == "BusCol1")
		{
			
			
			GetComponent<Rigidbody>().isKinematic = true;
			
			IsBusEnter1 = true;
			
		}
		if(other.gameObject.name == "BusCol2")
		{
			GetComponent<Rigidbody>().isKinematic = true;
			
			IsBusEnter2 = true;
			
		}

		if(other.gameObject.name == "BusCol3")
		{
			GetComponent<Rigidbody>().isKinematic = true;
			
			IsBusEnter3 = true;
			states.isfinish();
			
		}

	}
}
