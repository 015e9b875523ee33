using UnityEngine;

public class NoArms : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Flicker schedule from startup: shown from 1.0 to 1.4 s and from 1.65 to 1.8 s, otherwise
		// hidden.
		if (Time.time < 1.0f){
			guiTexture.enabled = false;
		} else if (Time.time < 1.4f) {
			guiTexture.enabled = true;
		} else if (Time.time < 1.65f) {
			guiTexture.enabled = false;
		} else if (Time.time < 1.8f) {
			guiTexture.enabled = true;
		} else {
			guiTexture.enabled = false;
		}
	}
}
