using UnityEngine;

/// <summary>
/// Marks the current criminal car on screen while it is visible.
/// </summary>
public class csCrossHair : MonoBehaviour {

	public Renderer set_Renderer;
	public GameObject car;
	public bool renderAvailable;

	void Update () {
		GUITexture marker = GetComponent<GUITexture>();
		if (renderAvailable && set_Renderer.isVisible) {
			marker.enabled = true;
			transform.position = Camera.main.WorldToViewportPoint(car.transform.position);
		}
		else {
			marker.enabled = false;
		}
	}
}
