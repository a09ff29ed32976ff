using UnityEngine;

/// <summary>
/// The follow camera on "heck": behind its target at the stored "camera" angle and "camHeight"
/// height, and the level's intro, during which ready stays false.
/// </summary>
public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public Transform temp;
	public float distance = 24.77f;
	public float height = 11.1f;
	public float angle;
	public bool ready;
	public bool skiper;
	public float introTime = 5.0f;

	private bool introOver;
	private float introElapsed;

	void Start () {
		// Keeps the helicopter, to hand the camera back after a water rescue.
		temp = target;
	}

	void Update () {
		// The intro ends once, when its time is up or at once on Skip.
		if (!introOver) {
			introElapsed += Time.deltaTime;
			if (skiper || introElapsed >= introTime) {
				introOver = true;
				ready = true;
			}
		}
	}

	void LateUpdate () {
		float turn = target.eulerAngles.y + PlayerPrefs.GetFloat("camera") + angle;
		float rise = PlayerPrefs.HasKey("camHeight") ? PlayerPrefs.GetFloat("camHeight") : height;
		Vector3 wanted = target.position + Quaternion.Euler(0, turn, 0) * new Vector3(0, rise, -distance);
		transform.position = Vector3.Lerp(transform.position, wanted, 3.0f * Time.deltaTime);
		transform.LookAt(target.position);
	}
}
