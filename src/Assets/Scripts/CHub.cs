/*
 * A hub that spawns an AI ship of its own colour every three seconds, spawns the player's ship on
 * request, and changes sides when hit by something of the opposite tag. Its colour is its
 * GameObject tag ("White" or "Black"), which decides which prefab it spawns and whether CMeta
 * accepts a click on it. Ships give their bullets their own tag, so a bullet from the other side
 * is what usually flips a hub.
 */
using UnityEngine;

public class CHub : MonoBehaviour {

	float timeSinceSpawn;
	/// <summary>
	/// Copy of the GameObject tag, refreshed in Awake, Start and after every collision; the code
	/// itself always reads gameObject.tag.
	/// </summary>
	public string tag;

	CMeta meta;

	void Awake(){
		tag = gameObject.tag;

	}

	// Use this for initialization
	void Start () {
		timeSinceSpawn = 0;
		tag = gameObject.tag;
		meta = (CMeta)FindObjectOfType(typeof(CMeta));
	}
	
	// Update is called once per frame
	void Update () {

		timeSinceSpawn += Time.deltaTime;

		// The integer Random.Range excludes its upper bound, so the angle is one of 0, 60, 120,
		// 180 or 240 degrees, and the ship appears 8 units out from the hub's centre in that
		// direction, facing outward.
		if(timeSinceSpawn > 3){
			Quaternion attitude = Quaternion.AngleAxis(60*Random.Range(0,5), Vector3.up);
			Vector3 position = transform.position + attitude*(8*Vector3.forward);
						
			if(gameObject.tag == "White") {
				Instantiate(Resources.Load("Prefabs/WhiteShipAI"), position, attitude);
			}
			else {
				Instantiate(Resources.Load("Prefabs/BlackShipAI"), position, attitude);
			}
			timeSinceSpawn = 0;
		}
	}

	public void spawnPlayer(){
		Quaternion attitude = Quaternion.AngleAxis(60*Random.Range(0,5), Vector3.up);
		Vector3 position = transform.position + attitude*(8*Vector3.forward);
		
		if(gameObject.tag == "White") {
			Instantiate(Resources.Load("Prefabs/WhiteShipPlayer"), position, attitude);
		}
		else {
			Instantiate(Resources.Load("Prefabs/BlackShipPlayer"), position, attitude);
		}
	}


	void OnCollisionEnter(Collision collision) {
		//swap allegiance of hub
		if(gameObject.tag == "White" && collision.gameObject.tag == "Black"){
			// The hub's top mesh is recoloured to dark grey or light grey to show the new side;
			// colliders of any other tag leave the hub unchanged.
			GameObject top = transform.FindChild("cylinder65_cylinder65_auv").gameObject;
			gameObject.tag = "Black";
			top.renderer.material.color = new Color(   0.17254902f,		0.17254902f,		0.17254902f,		1f );
		}
		else if(gameObject.tag == "Black" && collision.gameObject.tag == "White"){
			GameObject top = transform.FindChild("cylinder65_cylinder65_auv").gameObject;
			gameObject.tag = "White";

			top.renderer.material.color = new Color(    0.9098039f,    0.9098039f,    0.9098039f,    1f );

		}


		tag = gameObject.tag;
	}

	/// <summary>
	/// Only a Black hub is passed on, and CMeta spawns the player only while in game and only if an
	/// overview camera still exists.
	/// </summary>
	void OnMouseDown(){
		if(gameObject.tag == "Black"){
			meta.HubClicked(this);
		}
	}
}
