/*
 * Shows the credits text and fades it in over five seconds, timing the fade from this object's
 * Start.
 */
using UnityEngine;

public class CreditsFade : MonoBehaviour {
	private float timesince; 

	// Use this for initialization
	void Start () {
		timesince = 0;
	}
	
	// Update is called once per frame
	void Update () {
		timesince += Time.deltaTime;
	}

	void OnGUI () {
		GUIStyle myStyle = new GUIStyle();
		myStyle.fontSize = 16;
		myStyle.normal.textColor = Color.white;
		myStyle.wordWrap = true;
		// Alpha is elapsed seconds over 5, so the text is half visible at 2.5 seconds and fully
		// opaque from 5 seconds on.
		GUI.color = new Color(1,1,1,timesince/5);
		// The label's top edge is 325 pixels above the 90% height line and its height is 325, so
		// its bottom edge sits on that line.
		GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.9f - 325f, 700, 325), "--- CREDITS ---\n\nAll code, 3D models, gameplay and music by Jordan Quill.\n\nSkybox artwork from http://opengameart.org/content/space-skyboxes , used under CC-0 license.\n\nThis game was made as part of OneGameAMonth. Since this month's theme was 'Audio', I decided to scrap my previous Evil Plans and concentrate entirely on the soundtrack, with the actual gameplay thrown together in the last weekend. I'd never done any kind of serious musical composition before, but I'd bought a bunch of virtual instruments in January (intending to learn), and Fallen Vega was my first proper opportunity. I also ended up submitting the soundtrack to February Album Writing Month (FAWM), succeeding at two monthly challenges in one month.\n\nYou can download the full soundtrack album from http://music.example/list/fallen-vega-soundtrack .\n\nWith thanks to the various people on the #ludumdare and #1GAM IRC channels, for keeping me motivated.", myStyle);
	}
}
