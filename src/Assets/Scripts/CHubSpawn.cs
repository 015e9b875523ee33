/*
 * Builds the map when the scene starts by placing gameSize Black hubs and gameSize White hubs at
 * random spots, using the size chosen on CMeta's menu.
 */
using UnityEngine;

public class CHubSpawn : MonoBehaviour {

	// Use this for initialization
	void Start () {
		CMeta meta = (CMeta)FindObjectOfType(typeof(CMeta));

		for(int i = 0; i < meta.gameSize; i++){
			// Each coordinate is a random integer from -250 to 249, so hubs fill a cube about 500
			// units wide centred on the origin; with gameSize 2 there are four hubs in all.
			Instantiate(Resources.Load("Prefabs/BlackHub"), new Vector3(Random.Range(-250, 250), Random.Range(-250, 250), Random.Range(-250, 250)), Quaternion.identity);
			Instantiate(Resources.Load("Prefabs/WhiteHub"), new Vector3(Random.Range(-250, 250), Random.Range(-250, 250), Random.Range(-250, 250)), Quaternion.identity);
		}
	}
	
	// Update is called once per frame
	void Update () {

	}


}
