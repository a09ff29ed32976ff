using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component does nothing.
/// </summary>
public class Landing_Zone : MonoBehaviour {
	void Start () {
	
	}
	

	void Update () {
	
	}
}
