using UnityEngine;

public class PlayerPlaneSpeed : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (CFInput.GetKey(KeyCode.P))
		{
			
			transform.Translate(Vector3.forward * 20 * Time.deltaTime);


			// Gravity is off only while P is held, so releasing it lets the plane fall.
			gameObject.GetComponent<Rigidbody>().useGravity = false;
		} else {
			
			gameObject.GetComponent<Rigidbody>().useGravity = true;
		}

}
}
