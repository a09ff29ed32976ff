/*
 * Each frame, places a minimap marker at its target's position relative to the parent Minimap, and
 * optionally clamps it to the map's rectangle.
 */
using UnityEngine;

public class Blip: MonoBehaviour
{
	
	public Transform target;
	private Minimap map;
	private RectTransform rectransform;
	public bool keepInbounds = true;

	private void Start() {
		map = GetComponentInParent<Minimap>();
		rectransform = GetComponent<RectTransform>();
	}

	private void LateUpdate() {
		Vector2 position = map.TransformPosition(target.position);
		if (keepInbounds) {
			position = map.moveInside(position);
		}
		rectransform.localPosition = position;
	}	
}
