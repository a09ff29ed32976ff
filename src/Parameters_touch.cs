/*
 * Resets the camera view, time and earnings in PlayerPrefs on load. It then cycles the camera
 * setting each time a touch begins on the collider named vcam.
 */
using UnityEngine;

public class Parameters_touch : MonoBehaviour {


	public Camera camera;
	public GameObject viewCamera;
	RaycastHit hit;
	Ray ray;
	public int count;


	void Awake () {
		// Awake already stores view 0, so count starts at 1 and the first tap moves straight to
		// 90.
		count = 1;
		PlayerPrefs.SetFloat("camera", 0);
		PlayerPrefs.SetFloat("camHeight",11.1f);
		
		PlayerPrefs.SetInt("Time",0);
		PlayerPrefs.SetInt("Earning",0);
	}
	
	// Update is called once per frame
	void Update () {
	
		
		for(var i = 0; i < Input.touchCount; ++i) {
			Touch t = Input.GetTouch(i);
			ray = camera.ScreenPointToRay(t.position);
			if(Physics.Raycast(ray, out hit) && t.phase == TouchPhase.Began && (hit.collider).name == "vcam") {
				
				// The cycle runs 0, 90, 180, 270 at height 11.1, then a height 50 view at angle 0,
				// and then count returns to 0.
				if( count == 0){
					PlayerPrefs.SetFloat("camera", 0);
					PlayerPrefs.SetFloat("camHeight",11.1f);
					count++;
				}
				else if( count == 1){
					PlayerPrefs.SetFloat("camera", 90);
					PlayerPrefs.SetFloat("camHeight",11.1f);
					count++;
				}
				else if( count == 2){
					PlayerPrefs.SetFloat("camera", 180);
					PlayerPrefs.SetFloat("camHeight",11.1f);
					count++;
				}
				else if( count == 3){
					PlayerPrefs.SetFloat("camera", 270);
					PlayerPrefs.SetFloat("camHeight",11.1f);
					count++;
				}
				else if( count == 4){
					PlayerPrefs.SetFloat("camera", 0);
					PlayerPrefs.SetFloat("camHeight",50.0f);
					count = 0;
				}
			}
		}
	}
}
