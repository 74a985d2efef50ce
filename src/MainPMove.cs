using UnityEngine;

public class MainPMove : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	
	{
		// Moves forward at 10 units per second only while P is held.
		if (CFInput.GetKey(KeyCode.P))
		{
			transform.Translate (Vector3.forward * 10 * Time.deltaTime);
		}
		else
		{

		}

		
	}

}
