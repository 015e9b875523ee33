/*
 * Forwards a mouse click on this object to the persistent CMeta, which loads the credits level.
 */
using UnityEngine;

public class C5Credits : MonoBehaviour {
	
	CMeta meta;
	
	// Use this for initialization
	void Start () {
		meta = (CMeta)FindObjectOfType(typeof(CMeta));
	}
	
	
	void OnMouseDown(){
		meta.Credits();
	}
}
