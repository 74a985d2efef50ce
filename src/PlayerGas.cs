/*
 * While P is held through CFInput, the player uses the FireWalk controller and moves forward 5
 * units per second; otherwise it switches to Fireidle. The ButtonScripts flags here only trigger
 * debug prints.
 */
using UnityEngine;

public class PlayerGas : MonoBehaviour {
	
	public RuntimeAnimatorController FireWalk;
	public RuntimeAnimatorController Fireidle;
	
	public Animator player1;
	
	public static Vector3 p2;
	
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () {
		if (ButtonScripts.NullisParent) 
		{
			print ("pok");
		}
		if (ButtonScripts.isParent) 
		{
			print ("pppok");
		}

		if (CFInput.GetKey(KeyCode.P))
		{
			
			
			GetComponent<Animator> ().enabled = true;
			
			player1.runtimeAnimatorController = FireWalk;   
			
			
			transform.Translate (Vector3.forward * 5 * Time.deltaTime);
			
			
			
		}
		else
		{  
			GetComponent<Animator> ().enabled = true;
			player1.runtimeAnimatorController = Fireidle;
			
		} 
	}
}
