using UnityEngine;

public class Camera_Animation_Event_Handler : MonoBehaviour {

	// The settings panel's animation.
	public Animation settings;
}
