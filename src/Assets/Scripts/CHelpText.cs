/*
 * Draws the help screen with immediate-mode GUI: OnGUI runs on every GUI event and redraws the
 * text as white, 16-point, word-wrapped label.
 */
using UnityEngine;

public class CHelpText : MonoBehaviour {

	// Use this for initialization
	void Start () {}
	// Update is called once per frame
	void Update () {
	}

	void OnGUI () {
		GUIStyle myStyle = new GUIStyle();
		myStyle.fontSize = 16;
		myStyle.normal.textColor = Color.white;
		myStyle.wordWrap = true;
		// The rectangle is 700 by 325 pixels, anchored at 10% of the screen width, with its top
		// edge 425 pixels above the 90% height line, so its bottom sits 100 pixels above that
		// line; on a 1080-pixel-high screen it spans y 547 to 872.
		GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.9f - 425f, 700, 325), "--- FALLEN VEGA HELP ---\n\nThis game follows a crucial point in the long war between the Dark spaceships and the Light spaceships. You are on the side of the Dark spaceships. \n\nPress Escape at any time to return to the main menu. When on the main menu, press escape again to quit. \n\nThe game begins in Overview mode. When in Overview mode, hold down the right mouse button to rotate the camera, and use the mousewheel to zoom in and out. \n\nYou will see a number of Hubs, constantly producing spaceships. Click on a Dark Hub to spawn your spaceship. \n\nOnce you are flying a spaceship, you can move the mouse to pitch and yaw, click to shoot, and use the mousewheel to control the throttle. Alternatively, you can use the keyboard controls, which by default are set to WASD for pitch and yaw, Q and E for roll, Z and X for throttle, and Ctrl to shoot. Or, if you're using an Xbox controller, use the left thumbstick for pitch and yaw, triggers for roll, right thumbstick for throttle, and A to shoot. \n\nThere are no hitpoints - a single bullet will destroy a spaceship. Shooting a Hub once will change its colour, making it start producing different-coloured spaceships.\n\nGood luck out there. Press Escape to return to the main menu.", myStyle);
	}
}
