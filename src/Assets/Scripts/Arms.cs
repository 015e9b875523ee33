using UnityEngine;

public class Arms : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Time.time counts from startup, so this timing only lines up in the first scene loaded.
		if (Time.time > 2.5f) {
			guiTexture.enabled = true;
		} else {
			guiTexture.enabled = false;
		}

		if(Time.time > 3.5f) {
			// One second after the image appears, the main scene loads.
			Application.LoadLevel("scene");
		}
	}
}
