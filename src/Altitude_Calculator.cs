/*
 * Each frame casts a ray straight down from this object, shows the hit distance on a TextMesh and
 * colours it by altitude band. Below one unit it hides two children of the controller. Over an
 * object tagged "Water Zone" at 10 to 20 units it points the camera follow at the officer, halts
 * helicopter physics and lowers the officer. jsScript is looked up in Start, so Update relies on
 * Start having run first.
 */
using UnityEngine;

public class Altitude_Calculator : MonoBehaviour {
	
	public GameObject altitude;
	public RaycastHit hit;
	private Vector3 fwd;
	public GameObject anchorPoint;
	public GameObject officier;
	public GameObject controller;
	public GameObject physicsEngine;
	public bool cameraRotation;
	public float angle;
	// Where the officer hangs before the first lift; each lift puts him back there.
	public Vector3 officierStart;
	private SmoothFollow jsScript;
	void Start()
	{
		jsScript = GameObject.Find ("heck").gameObject.GetComponent<SmoothFollow> ();
		officierStart = officier.transform.localPosition;
	}
	void Update () {
		
		// 1 << 10 is 1024; inverting it gives a mask of every layer except layer 10, so the ray
		// ignores that layer.
		int layermask = 1 << 10;
		layermask = ~layermask;
		Vector3 fwd = transform.TransformDirection(Vector3.down);

		if (Physics.Raycast(transform.position, fwd, out hit, Mathf.Infinity, layermask)) {

			TextMesh altitudeOut = this.altitude.GetComponent<TextMesh>();
			altitudeOut.text = hit.distance.ToString("0.0");
			// Under one unit, children 1 and 2 of the controller are hidden; from one unit up they
			// are re-shown on every frame.
			if (hit.distance < 1) {
				controller.transform.GetChild(1).gameObject.SetActive(false);
				controller.transform.GetChild(2).gameObject.SetActive(false);
			}
			else {
				controller.transform.GetChild(1).gameObject.SetActive(true);
				controller.transform.GetChild(2).gameObject.SetActive(true);
			}
			// Bands: 10 to 20 inclusive is green, above 20 is yellow, anything under 10 is red, so
			// 9.9 shows red.
			if (hit.distance >= 10.0f && hit.distance <= 20.0f) {
				
				this.altitude.GetComponent<TextMesh>().color = Color.green;

			}
			else if (hit.distance > 20.0f) {
				
				this.altitude.GetComponent<TextMesh>().color = Color.yellow;
			}
			else {
				
				this.altitude.GetComponent<TextMesh>().color = Color.red;
			}

			Debug.DrawLine(transform.position, hit.point, Color.red);

			// Uses the same 10 to 20 band as the green colour, so the officer only descends while
			// the readout is green over water.
			if (hit.collider.gameObject.tag == "Water Zone"  && hit.distance >= 10.0f && hit.distance <= 20.0f) {

				jsScript.target = officier.transform;
				jsScript.ready = false;
				cameraRotation = true;
				physicsEngine.GetComponent<Helicopter_Physics>().functionBrakes(false);
				anchorPoint.SetActive(true);
				officier.GetComponent<Animation>().Stop();
				controller.SetActive(false);
				// Moves 1.5 units per second down along the officer's local axis, since Translate
				// defaults to self space.
				officier.transform.Translate(Vector3.down * Time.deltaTime* 1.5f);

			}
		
		}
		// cameraRotation is never cleared in this class, so once set the camera keeps turning
		// every frame.
		if (cameraRotation) {

		// angle is incremented before the call, so the new value is stored; at 60 frames per
		// second it grows by 30 per second.
		rotateCamera(angle+=0.5f);
				
		}
		}

	public void rotateCamera (float angle) {
		PlayerPrefs.SetFloat ("camera", angle);
		PlayerPrefs.SetFloat ("camHeight", 5.1f);
	}
	
}
