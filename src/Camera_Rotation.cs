using UnityEngine;

public class Camera_Rotation : MonoBehaviour {
	/// <summary>
	/// Rotates the camera around the Helicopter.
	/// </summary>
	GameObject heli;

	void Start () {
		heli = GameObject.FindGameObjectWithTag ("Heli");
	}
	

	void Update () {
		// Spin speed is the stored "x" value times 30 degrees per second, orbiting the helicopter
		// about the world up axis.
		gameObject.transform.RotateAround(heli.gameObject.transform.position,Vector3.up,PlayerPrefs.GetFloat("x")*30*Time.deltaTime);
	}
}
