/*
 * Steers an AI ship toward the nearest object of the opposite tag and fires when it is close and
 * roughly ahead. The target is chosen at Init and again every nine seconds, or sooner when it has
 * been destroyed, and both flyTowards and Fire retry the search before giving up.
 */
using UnityEngine;
using System;

public class CShipControlAI : CShipControl {

	Transform target;
	float timeSinceTargetCheck;

	public override void Init() {
		target = pickTarget();
		timeSinceTargetCheck = 0;
	}

	public override void Tick() {
		timeSinceTargetCheck += Time.deltaTime;
		// Retargeting every nine seconds keeps a ship on its target for a while instead of
		// switching whenever another enemy comes closer.
		if(timeSinceTargetCheck >= 9) {
			target = pickTarget();
			timeSinceTargetCheck = 0;
		}
	}


	/// <summary>
	/// Picks the enemy with the smallest squared distance, which orders the same as true distance
	/// without a square root; it returns null when no enemy-tagged object exists.
	/// </summary>
	Transform pickTarget() {
		GameObject[] potentialTargets;
		GameObject pickedTarget = null;
		float smallestdist = Mathf.Infinity;
		if (gameObject.tag == "Black") {
			potentialTargets = GameObject.FindGameObjectsWithTag ("White");
		} else {
			potentialTargets = GameObject.FindGameObjectsWithTag ("Black");
		}

		foreach (GameObject go in potentialTargets) {
			Vector3 diff = go.transform.position - transform.position;
			float curDistance = diff.sqrMagnitude;
			if (curDistance < smallestdist) {
				pickedTarget = go;
				smallestdist = curDistance;
			}
		}

		if(pickedTarget == null) { return null; }
		return pickedTarget.transform;
	}
	
	public override Vector4 flyTowards() {
		if (target == null) { target = pickTarget(); }
		if (target == null) { return Vector4.zero; }

		// The target is converted into the ship's local space, so x and y act as yaw and pitch
		// toward it.
		Vector3 direction = transform.InverseTransformPoint(target.position);
		direction.Normalize();
		direction *= 1.0f;

		Vector4 returnValue;
		returnValue = new Vector4();
		returnValue.x = direction.x;
		returnValue.y = direction.y;
		returnValue.z = 0;
		// Roll is never requested, and a speed of 1 is clamped by the base class to maxspeed, so
		// AI ships always fly at full speed.
		returnValue.w = 1;

		return returnValue;
	}

	public override bool Fire() {
		if (target == null) { target = pickTarget(); }
		if (target == null) { return false; }

		Vector3 direction = transform.InverseTransformPoint(target.position);
		// 75 units is the distance a bullet travels before it removes itself, so the AI holds fire
		// beyond that range.
		if(direction.sqrMagnitude > 75*75) {
			return false;
		}
		direction.Normalize();
		// The acos of the normalised local z gives the angle between the nose and the target, so
		// the ship fires when the target is within 1 radian, about 57 degrees, of straight ahead.
		float angle = Mathf.Abs(Mathf.Acos(direction.z));
		return angle < 1.0f;
	}

	

	public override void Die() {
		Destroy (gameObject);
	}
}
