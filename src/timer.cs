using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level timer: counts whole seconds of game time while the controls are on and shows them.
/// </summary>
public class timer : MonoBehaviour {

	public bool status;
	public int seconds;
	private float fraction;

	void Update () {
		// Counts scaled time, so a time scale of 0 stops the clock.
		if (status) {
			fraction += Time.deltaTime;
			seconds += (int)fraction;
			fraction -= (int)fraction;
		}
		GetComponent<Text>().text = seconds.ToString();
	}

	// Bonus after a rescue.
	public void IncreaseTime () {
		IncreaseTime2(10);
	}

	public void IncreaseTime2 (int time) {
		seconds += time;
	}
}
