using UnityEngine;
using UnityEngine.UI;

public class g : MonoBehaviour {
public GameObject ObjectToRotate;
    public float speed = 1f;
    public void RotateMyObject()
    {
        float val = GetComponent<Slider>().value;
        // X tilt follows the slider value, and Z is set to 90 degrees.
        ObjectToRotate.transform.eulerAngles = new Vector3(val * speed * Time.deltaTime, 0, 90);
    }
}
