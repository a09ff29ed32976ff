using UnityEngine;

/// <summary>
/// Each frame, turns the object to face the same way as the main camera, with the same up.
/// </summary>
public class HealthBar_Look : MonoBehaviour {

	void Update()
	{
		transform.LookAt(transform.position + Camera.main.transform.rotation  * Vector3.forward , Camera.main.transform.rotation * Vector3.up);
	}

}
