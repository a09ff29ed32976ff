using UnityEngine;

/// <summary>
/// Turns the trooper toward the helicopter on the ground and walks up to it.
/// </summary>
public class Enemy_Tropper_Movement : MonoBehaviour {

	public float speed = 2.0f;
	public float range = 30.0f;
	private GameObject heli;

	void Start () {
		heli = GameObject.FindGameObjectWithTag("Heli");
	}

	void Update () {
		Vector3 ground = new Vector3(heli.transform.position.x, transform.position.y, heli.transform.position.z);
		transform.LookAt(ground);
		// Stops closing in once within range.
		if (Vector3.Distance(transform.position, ground) > range) {
			transform.Translate(0, 0, speed * Time.deltaTime);
		}
	}

	public Vector3 getShootingPosition () {
		return heli.transform.position;
	}
}
