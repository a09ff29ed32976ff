using UnityEngine;

public class Touchcontrols : MonoBehaviour {

	public GameObject physicsEngine;

	/// <summary>
	/// Puts the helicopter back to holding its height, as releasing an altitude button does.
	/// </summary>
	public void ControlsReset () {
		physicsEngine.GetComponent<Helicopter_Physics>().increase_altitude_u();
	}
}
