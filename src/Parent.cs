using UnityEngine;

public class Parent : MonoBehaviour
{
	public Transform parent;

	// Use this for initialization
	void Start ()
	{
		// Detaching at start stops this object from following its former parent's movement.
		transform.parent = null;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
