using UnityEngine;

public class flyCol : MonoBehaviour {
	public GameObject PlayerFly;
	public GameObject GroundPlayer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider col){

		if (col.gameObject.tag == "Player") {
			print ("flycol");
			// Swaps which player object is active when a Player-tagged collider enters.
			PlayerFly.SetActive (true);
			GroundPlayer.SetActive (false);
		}
			


}
}
