using UnityEngine;
using UnityEngine.UI;

public class g : MonoBehaviour {
public GameObject ObjectToRotate;
    public float speed = 1f;
    public void RotateMyObject()
    {
        float val = GetComponent<Slider>().value;
        // X tilt scales with the slider value, and Z adds 90 degrees every call.
        ObjectToRotate.transform.Rotate(val * speed * Time.deltaTime, 0, 90);
    }
}
