using UnityEngine;

/// <summary>
/// Logs the car's viewport position each frame its renderer is seen by any camera, using the
/// renderer cached in Start.
/// </summary>
public class Watch_Tower : MonoBehaviour {
	Renderer stalking;
	public GameObject car;
	void Start () {
		stalking = car.renderer;
	}
	void Update()
	{
		if (stalking.isVisible) {
			Vector3 pos = Camera.main.WorldToViewportPoint(car.transform.position);
			print ("I am visible" + pos);
		}
	}

}
