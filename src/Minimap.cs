/*
 * Converts world positions into 2D minimap offsets around the target. LateUpdate rebuilds the axes
 * from the target's facing, so the map turns with the target.
 */
using UnityEngine;

public class Minimap: MonoBehaviour
{
	
	public Transform target;
	public float zoomLevel = 10f;
	private Vector2 xRotation = Vector2.right;
	private Vector2 yRotation = Vector2.up;
	
	public void LateUpdate()
	{
		xRotation = new Vector2(target.right.x, -target.right.z);
		yRotation = new Vector2(-target.forward.x, target.forward.z);
	}
	
	/// <summary>
	/// With the target facing world +X, xRotation is (0,1), so a point 4 units ahead maps to (0,4),
	/// straight up on the map.
	/// </summary>
	public Vector2 TransformPosition(Vector3 tposition)
	{	
		Vector3 deltaPos = tposition - target.position;
		Vector2 position = deltaPos.x * xRotation;
		position += deltaPos.z * yRotation;	
		return position;	
		
	}
	public Vector2 moveInside(Vector2 points)
	{
		Rect rect = GetComponent<RectTransform>().rect;
		points = Vector2.Max(points, rect.min);
		points = Vector2.Min(points, rect.max);
		return points;
	}
		

	
}
