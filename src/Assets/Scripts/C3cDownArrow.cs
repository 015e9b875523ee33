using UnityEngine;

/// <summary>
/// Menu arrow that lowers gameSize, floored at 1 by CMeta.
/// </summary>
public class C3cDownArrow : MonoBehaviour {
	
	CMeta meta;
	
	// Use this for initialization
	void Start () {
		meta = (CMeta)FindObjectOfType(typeof(CMeta));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown(){
		meta.DecreaseGameSize();
	}
}
