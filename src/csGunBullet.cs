using UnityEngine;

/// <summary>
/// A projectile that flies straight on until it hits a collider or its life runs out.
/// </summary>
public class csGunBullet : MonoBehaviour {

	// The point it was aimed at.
	public Vector3 hair;
	public float Speed = 100.0f;
	public float LifeTime = 3.0f;

	void Start () {
		Destroy(gameObject, LifeTime);
	}

	void Update () {
		transform.Translate(0, 0, Speed * Time.deltaTime);
	}

	void OnCollisionEnter (Collision other) {
		Destroy(gameObject);
	}
}
