using UnityEngine;

/// <summary>
/// A projectile that turns toward the point it was aimed at as it flies.
/// </summary>
public class csGuidedMissile : csGunBullet {

	public float TurnSpeed = 10.0f;

	void Update () {
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(hair - transform.position), TurnSpeed * Time.deltaTime);
		transform.Translate(0, 0, Speed * Time.deltaTime);
	}
}
