/*
 * Keeps a shared health value starting at 100, calls states.isfailed every frame once it is at or
 * below zero, and scales the bar's X to health/100, e.g. 50 gives half width.
 */
using UnityEngine;

public  class playerhealth : MonoBehaviour {
	public static float playerhlth;
	public GAMEStates states;
	float ph;
	public static bool isPlayer;

	public Transform helthtxt;
	// Use this for initialization
	void Start () {
		isPlayer = false;
		playerhlth = 100f;
	}
	   int i ;

	void Awake (){
		isPlayer = true;
	}


	// Update is called once per frame
	void Update () {

		if (isPlayer == true) {
			print ("ok");
		}



		ph = playerhlth;

if (playerhlth <= 0) {
	

				states.isfailed ();
			



}
		helthtxt.localScale = new Vector3 (ph / 100f, 1, 1);
}
	public static void sethealth(){
		

		// Each call drains 0.01, so 100 calls cost one point.
		playerhlth -= .01f;
	}
}
