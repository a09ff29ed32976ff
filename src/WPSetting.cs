using UnityEngine;

/// <summary>
/// At start, drops each child point onto the ground. A downward ray of up to 10000 units that hits
/// an Environment collider sets the child's y to the hit point and keeps its x and z.
/// </summary>
public class WPSetting : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	// Use this for initialization
	void Start () {
			for(int i=0;i<transform.childCount;i++)
			{
				if(Physics.Raycast(transform.GetChild(i).position,Vector3.down,out hit,10000))
				{
					if(hit.collider.tag == "Environment"){
						transform.GetChild(i).position = new Vector3(transform.GetChild(i).position.x,hit.point.y,transform.GetChild(i).position.z);
					}
				}
			}

	}
}
