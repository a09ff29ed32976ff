/*
 * When the player enters the trigger, it records the elapsed seconds and a completion result, then
 * loads the game over scene.
 */
using UnityEngine;

public class FinishZone : MonoBehaviour {

	public timer tm;

	void OnTriggerEnter (Collider obj) {
		
		if (obj.gameObject.tag == "Player")
		{
			PlayerPrefs.SetInt("Time",tm.seconds);
			PlayerPrefs.SetString("GameOver","LevelComplete");
			Application.LoadLevel("Game Over");
		}
	}

}
