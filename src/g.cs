using UnityEngine;
using UnityEngine.UI;

public class g : MonoBehaviour {
public GameObject ObjectToRotate;
    public float speed = 1f;
    public void RotateMyObject()
    {
        float val = GetComponent<Slider>().value;
        // X tilt follows the slider value (not the frame time), and Z is set to 90 degrees.
        ObjectToRotate.transform.eulerAngles = new Vector3(val * speed, 0, 90);
    }
}
