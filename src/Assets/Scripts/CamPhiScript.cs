using UnityEngine;

public class CamPhiScript : MonoBehaviour {
	public float sens = 5.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Pitches the overview camera only while the right mouse button is held.
		float rotationX = Input.GetAxisRaw("Mouse Y") * sens;
		
		
		if(Input.GetMouseButton(1)){
			transform.Rotate(new Vector3(-rotationX, 0, 0));
		}
	}
}
