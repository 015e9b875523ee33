/*
 * Drives the player's ship from mouse, keyboard and controller axes, summing the pairs so either
 * device can steer. Throttle persists between frames rather than resetting each frame. On death
 * the ship stays two seconds as a wreck, then is removed and the overview camera comes back.
 */
using UnityEngine;
using System.Collections;

public class CShipControlPlayer : CShipControl {

	public float throttle;

	public override Vector4 flyTowards() {
		Vector4 parameters;
		parameters = new Vector4();
		//x,y,z,speed
		parameters.x = Input.GetAxis("Mouse X") + Input.GetAxis("Horizontal");
		parameters.y = Input.GetAxis("Mouse Y") + Input.GetAxis("Vertical");
		parameters.z = Input.GetAxis("Tilt") + Input.GetAxis("Roll");
		// The scroll wheel is weighted 100 times the throttle axes; a scroll of 0.1 adds 0.0015 *
		// 10 = 0.015, so about 14 such steps take the throttle from 0 to the 0.2 maximum.
		throttle += 0.0015f*(Input.GetAxis("Throttle") + Input.GetAxis("OtherThrottle") + 100*Input.GetAxis("Mouse ScrollWheel"));
		if(throttle > maxspeed){
			throttle = maxspeed;
		}
		if(throttle < 0){
			throttle = 0;
		}
		parameters.w = throttle;

		return parameters;
	}
	
	public override bool Fire() {
		return (Input.GetAxis("Fire1") > 0.5);
	}
	
	public override bool Boost() {
		return false;
	}

	/// <summary>
	/// Only the child mesh is destroyed at once, leaving the rest of the ship in place until
	/// destroyPlayer runs.
	/// </summary>
	public override void Die() {
		if(transform.Find("cube1_cube1_auv") != null && transform.Find("cube1_cube1_auv").gameObject != null){
			Destroy(transform.Find("cube1_cube1_auv").gameObject);
		}
		throttle = 0f;

		StartCoroutine(destroyPlayer());
	}

	/// <summary>
	/// Creating Overcam again lets CMeta find a camera on the next hub click, so the player can
	/// respawn.
	/// </summary>
	IEnumerator destroyPlayer(){
		yield return new WaitForSeconds(2);
		Destroy(gameObject);
		Instantiate(Resources.Load("Prefabs/Overcam"));
	}
}
