/*
 * Holding P through CFInput swaps the animator to the Walk controller and moves the object
 * forward; otherwise the FireStand controller is set.
 */
using UnityEngine;

public class PlayerMove1 : MonoBehaviour {
	RaycastHit hit;
	public static bool isRayCollide;
	public RuntimeAnimatorController Walk;



	public RuntimeAnimatorController FireStand;



	public Animator player1;



	public static Vector3 p1;

	// Use this for initialization
	void Start () {
		isRayCollide = false;

	}

	// Update is called once per frame
	void Update () {
		if (CFInput.GetKey(KeyCode.P))
		{
			player1.runtimeAnimatorController = Walk;
	     
			
			// Scaling by Time.deltaTime gives 5 units per second in local space, e.g. about 0.083
			// units per frame at 60 fps.
			transform.Translate(Vector3.forward * 5 * Time.deltaTime);
			
			


           



		} else {
			player1.runtimeAnimatorController = FireStand;

	}







}
}
