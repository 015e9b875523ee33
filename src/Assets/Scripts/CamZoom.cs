/*
 * Zooms the camera by moving it along its local z axis with the scroll wheel, keeping it between
 * about 3 and 50 units behind its parent.
 */
using UnityEngine;

public class CamZoom : MonoBehaviour {

	public float sensitivity = 10.0f;
	public float upperLimit = 50.0f;
	public float lowerLimit = 3.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The limit is checked before the step, so one step can carry z a little past -3 or -50;
		// for example at z -10 a scroll of 0.1 moves the camera to -9.
		if(transform.localPosition.z < -lowerLimit && Input.GetAxis("Mouse ScrollWheel") > 0) {
			transform.localPosition += new Vector3(0, 0, Input.GetAxis("Mouse ScrollWheel")*sensitivity);
		}
		if(transform.localPosition.z > -upperLimit && Input.GetAxis("Mouse ScrollWheel") < 0) {
			transform.localPosition += new Vector3(0, 0, Input.GetAxis("Mouse ScrollWheel")*sensitivity);
		}
	}
}
