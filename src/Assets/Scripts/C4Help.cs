using UnityEngine;

/// <summary>
/// Menu button that switches CMeta to the Halp state.
/// </summary>
public class C4Help : MonoBehaviour {

	CMeta meta;

	// Use this for initialization
	void Start () {
		meta = (CMeta)FindObjectOfType(typeof(CMeta));
	}
	

	void OnMouseDown(){
		meta.Halp();
	}
}
