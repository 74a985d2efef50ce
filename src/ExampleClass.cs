/*
 * Moves the object in X and Z by device tilt, scaled by speed each second.
 */
using UnityEngine;

public class ExampleClass : MonoBehaviour
{
	public float speed = 10.0f;
	
	void Update()
	{
		transform.Translate(Input.acceleration.x * speed * Time.deltaTime, 0, Input.acceleration.z * speed * Time.deltaTime);		
	}
}
