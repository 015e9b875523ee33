using UnityEngine;

public class CBullet : MonoBehaviour {

	float distance;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// At 150 units/s the bullet travels 75 units in 0.5 s before it is removed.
		distance += 150*Time.deltaTime;
		transform.position += transform.rotation*(150*Time.deltaTime*Vector3.forward);
		if(distance > 75){
			Destroy(gameObject);
		}
	}

	void OnCollisionEnter(Collision collision) {
		// The explosion effect destroys itself after 1 s.
		Destroy(Instantiate(Resources.Load("Prefabs/BulletExplosion"), transform.position, transform.rotation), 1);
		Destroy(gameObject);
	}
}
