using UnityEngine;

public class CBullet : MonoBehaviour {

	float time;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		time += 150*Time.deltaTime;
		transform.position += transform.rotation*(150*Time.deltaTime*Vector3.forward);
		if(time > 75){
			Destroy(gameObject);
		}
	}

	void OnCollisionEnter(Collision collision) {
		Destroy(Instantiate(Resources.Load("Prefabs/BulletExplosion"), transform.position, transform.rotation), 1);
		Destroy(gameObject);
	}
}
