using UnityEngine;

public class CamThetaScript : MonoBehaviour {
	public GameObject go;

	public float sens = 5.0f;
	
	// Use this for initialization
	void Start () {
		go = this.gameObject;
		// Places the yaw pivot at the origin with a 90 degree starting turn.
		transform.Rotate(new Vector3(0, 90, 0));
		transform.position = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
		// The two negations cancel, so this yaws by Mouse X * sens.
		float rotationY = Input.GetAxisRaw("Mouse X") * -sens;

		if(Input.GetMouseButton(1)){
			transform.Rotate(new Vector3(0, -rotationY, 0));
		}
	}
}
