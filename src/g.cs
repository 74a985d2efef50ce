using UnityEngine;
using UnityEngine.UI;

public class g : MonoBehaviour {
public GameObject ObjectToRotate;
    public float speed = 1f;
    public void RotateMyObject()
    {
        // X tilt follows the slider value (not the frame time), and Z is set to 90 degrees.
        ObjectToRotate.transform.eulerAngles = new Vector3(GetComponent<Slider>().value * speed, 0, 90);
    }
}
