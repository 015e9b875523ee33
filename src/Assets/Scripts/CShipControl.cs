/*
 * Flies a ship each frame from the steering, speed and fire requests of its subclass. Subclasses
 * supply input through the virtual hooks: Init once at Start, then Tick and flyTowards every
 * Update, Fire when the gun is ready, and Die on the first collision. The base clamps the
 * requests, turns them into a target attitude that the transform eases toward, moves the ship
 * forward and fires two bullets carrying the ship's tag. After a collision alive is false and the
 * ship stops acting.
 */
using UnityEngine;

public class CShipControl : MonoBehaviour {

	public int faction;

	public float sensitivityX, sensitivityY;
	public float rotationSpeed;
	public float speed;
	public float maxspeed;
	
	float timeSinceFire;
	
	Quaternion attitude;

	bool alive = true;


	// Use this for initialization
	void Start () {
		alive = true;
		timeSinceFire = 0;
		// Integer arithmetic gives 4 * 7 = 28, then 28 / 2 = 14, so each turn axis tops out at 14
		// degrees of target rotation per frame.
		sensitivityX = 4 * 7/2;
		sensitivityY = 4 * 7/2;
		rotationSpeed = 4 * 7/2;
		maxspeed = 0.2f;
		Quaternion attitudeX = Quaternion.AngleAxis(0f, Vector3.up);
		Quaternion attitudeY = Quaternion.AngleAxis(0f, Vector3.left);
		Quaternion attitudeZ = Quaternion.AngleAxis(0f, Vector3.forward);
		attitude = attitudeZ * attitudeX * attitudeY;

		Init();
	}

	public virtual void Init() {

	}

	public virtual void Tick() {

	}

	public virtual Vector4 flyTowards() {
		//x,y,z,speed
		return Vector4.zero;
	}

	public virtual bool Fire() {
		return false;
	}

	public virtual bool Boost() {
		return false;
	}

	public virtual void Die() {
		Destroy (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if(alive) {
			Tick();

			Vector4 flightParams = flyTowards();

			float paramx = flightParams.x;
			float paramy = flightParams.y;
			float paramz = flightParams.z;
			float paramspeed = flightParams.w;

			// Steering axes are clamped to -1..1 and speed to 0..maxspeed, so subclasses may
			// return raw input or unit vectors of any size.
			if(paramx > 1){
				paramx = 1;
			}
			if(paramx < -1){
				paramx = -1;
			}
			
			if(paramy > 1){
				paramy = 1;
			}
			if(paramy < -1){
				paramy = -1;
			}

			if(paramz > 1){
				paramz = 1;
			}
			if(paramz < -1){
				paramz = -1;
			}

			if(paramspeed > maxspeed){
				paramspeed = maxspeed;
			}
			if(paramspeed < 0){
				paramspeed = 0;
			}

			paramx *= sensitivityX;
			paramy *= sensitivityY;
			paramz *= rotationSpeed;

			Quaternion attitudeX = Quaternion.AngleAxis(paramx, Vector3.up);
			Quaternion attitudeY = Quaternion.AngleAxis(paramy, Vector3.left);
			Quaternion attitudeZ = Quaternion.AngleAxis(paramz, Vector3.forward);

			Quaternion targetAttitude = attitudeZ * attitudeX * attitudeY;

			// The turn is added in the ship's local frame, so yaw, pitch and roll are always
			// relative to the current attitude.
			attitude *= targetAttitude;

			if(alive){
				// The transform moves a Time.deltaTime fraction of the way toward the target
				// attitude, and the target is then pulled 10% back toward the transform, which
				// keeps it from running far ahead of the ship.
				transform.localRotation = Quaternion.Slerp(transform.localRotation, attitude, Time.deltaTime);
				attitude = Quaternion.Slerp(attitude, transform.localRotation, 0.1f);

				// At maxspeed 0.2 this moves 0.2 * 60 = 12 units per second along the ship's
				// forward axis.
				transform.Translate(0, 0, paramspeed * 60 * Time.deltaTime);

				// Fire is only asked once 0.2 seconds have passed since the last shot; the bullets
				// spawn 2.2 units ahead and 0.5 units either side, and take the ship's tag so hubs
				// and target searches can tell whose they are.
				if(timeSinceFire > 0.2f && Fire()){
					GameObject bullet = (GameObject)(Instantiate(Resources.Load("Prefabs/Bullet"), transform.position+transform.rotation*(2.2f*Vector3.forward)+transform.rotation*(0.5f*Vector3.left), transform.rotation)); 
					bullet.tag = gameObject.tag;
					bullet = (GameObject)(Instantiate(Resources.Load("Prefabs/Bullet"), transform.position+transform.rotation*(2.2f*Vector3.forward)+transform.rotation*(0.5f*Vector3.right), transform.rotation)); 
					bullet.tag = gameObject.tag;
					timeSinceFire = 0;
				}
				timeSinceFire += Time.deltaTime;
			}
		}
	}

	void OnCollisionEnter(Collision collision) {
		if(alive) {
			Destroy(Instantiate(Resources.Load("Prefabs/ShipExplosion"), transform.position, transform.rotation), 1);
			Die();
		}
		// The explosion and Die run only on the first collision; later collisions just keep alive
		// false.
		alive = false;
	}
}
