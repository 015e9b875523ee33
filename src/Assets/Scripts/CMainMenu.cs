using UnityEngine;

/// <summary>
/// CMeta finds and destroys the menu by object name, not through this component.
/// </summary>
public class CMainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}



}
