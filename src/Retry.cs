/*
 * Runs a yes/no prompt. While the left button is held, a ray from the mouse through the
 * grandparent's camera picks a collider by name. "Yes" shows an ad, uses up retries, repositions
 * ParentHingeJoint and restores health. "No" triggers the explosion. Both resume time and hide the
 * prompt.
 */
using UnityEngine;

public class Retry : MonoBehaviour {
	
	Camera cam;
	Ray ray;
	RaycastHit hit;
	GameObject parentHingeJoint;
	Demage script;
	public GameObject Background;
	public Vector3 position = new Vector3 (0.0f, 200.0f, 0.0f);
	void Awake () {
		script = GameObject.Find ("heli(3)").GetComponent<Demage> ();
		Background.SetActive (true);
		parentHingeJoint = GameObject.Find ("ParentHingeJoint");
		cam = transform.parent.parent.camera; 
	} 
	
	void Update () {
		ray = cam.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast(ray, out hit) && Input.GetMouseButton (0)) {
			if (hit.collider.gameObject.name == "Yes"){

				//adds handler
				AddsHandlerReference.AddsHandler.SaveMeAdds();


				// Missing keys read as 1 and 3, so a first retry stores 0 and 2.
				PlayerPrefs.SetInt ("LocalRetry", PlayerPrefs.GetInt ("LocalRetry", 1) - 1);
				PlayerPrefs.SetInt ("GlobalRetry", PlayerPrefs.GetInt ("GlobalRetry", 3) - 1);
				parentHingeJoint.transform.localPosition = position;
				script.restoreHealth ();
				Background.SetActive (false);
				Time.timeScale = 1.0f;
				transform.parent.parent.gameObject.SetActive (false);

			}
			if (hit.collider.gameObject.name == "No"){

				Time.timeScale = 1.0f;
				Background.SetActive (false);
				script.Explosion ();

				transform.parent.parent.gameObject.SetActive (false);
			}

		}
	}
}
