/*
 * Reacts to this object's collisions and triggers: a GateOpenCol trigger enables the gate's
 * animator, and a BusReachedPoint trigger switches play from the truck to on foot by hiding the
 * truck UI and camera and showing the player, joystick and buttons.
 */
using UnityEngine;

public class ReachedPoint : MonoBehaviour {
	public GameObject anim;
	public GameObject canvas;
	public GameObject cam;
	public GameObject Player;
	public GameObject TruckPlayer;
	public GameObject WaterBtn;
	public GameObject joyStick;
	public GameObject CCbootcam;
	public GameObject Point;
	public Transform Playerd;
	public static bool isOnFoot;

	void Start () {
		isOnFoot = false;
	
	}
	
	void Update () {
	
	}
	void OnCollisionEnter(Collision col){
		if (col.collider.tag == "Point") {


			print ("Col");
			}
	}

	void OnTriggerEnter (Collider col){

		if (col.gameObject.name == "GateOpenCol") {
			anim.GetComponent<Animator> ().enabled = true;
			print ("Col");
		}


		if (col.gameObject.tag == "BusReachedPoint") {


			canvas.SetActive (false);
			cam.SetActive (false);
			Player.SetActive (true);
			WaterBtn.SetActive (true);
			CCbootcam.SetActive (true);
			joyStick.SetActive (true);


			// A kinematic rigidbody is no longer moved by physics, so the truck stays where it was
			// left.
			TruckPlayer.GetComponent<Rigidbody> ().isKinematic = true;
			Point.SetActive (false);
			isOnFoot = true;
			// Unparenting Playerd stops it from following its former parent's transform.
			Playerd.parent = null;
			print ("Col");
			GameObject.Find ("DashbordPanel").GetComponent<UIPanel> ().alpha = 0;






		}

}
}
