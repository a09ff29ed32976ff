/*
 * Shows rescued versus total on its TextMesh every frame. When the two match, it stops the look
 * component. On that first frame only, it also announces completion, stops the timer and loads the
 * game over scene three seconds later.
 */
using UnityEngine;

public class RescueCount : MonoBehaviour {

	public int TotalRescueCount;
	public int ResuedPeople;
	public int count;
	public GameObject finishZone;
	public GameObject missionCompleted;

	public Rescuer_Look look;

	public Animation  anim;

	public timer tm;
	private int counter;
	// Update is called once per frame

	void Update () {
		GetComponent<TextMesh>().text = ResuedPeople + "/" + TotalRescueCount;

		if (ResuedPeople == TotalRescueCount)
		{
			look.look = false;
			// counter guards the one-time completion steps, since this condition stays true on
			// every later frame.
			if(counter==0){
				missionCompleted.SetActive(true);
				missionCompleted.GetComponent<AudioSource>().Play();

				tm.status = false;

				// The time and result are written only while GameOver is still None, which keeps
				// an earlier recorded result.
				if (PlayerPrefs.GetString("GameOver") == "None"){
					PlayerPrefs.SetInt("Time",tm.seconds);
					PlayerPrefs.SetString("GameOver","LevelComplete");
				}

				Invoke("win",3.0f);

				counter++;
			}
		
		}

		print(PlayerPrefs.GetString("GameOver"));

	}

	public void win(){
		Application.LoadLevel("Game Over");
	}
}
