using UnityEngine;

/// <summary>
/// Counts one rescue when a Player-tagged object enters. It plays the one animation on Level1, then
/// the score board animation and clip. It adds 20 to Earning, extends the timer and raises the
/// rescue count. It passes the new count to count.look.Activator and deactivates itself, so each
/// zone counts once.
/// </summary>
public class ZoneInCounter : MonoBehaviour {
	public RescueCount count;
	public AudioClip clip;
	public GameObject one;
	public timer tm;//to increment timer
	public int IncrementedTime;
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player") {
			if(Application.loadedLevelName == "Level1"){
				one.GetComponent<Animation>().Play();
			}
			
			// Needs an object tagged ScoreBoard with an Animation holding ScoreBox and an
			// AudioSource.
			GameObject.FindGameObjectWithTag("ScoreBoard").GetComponent<Animation>().Play("ScoreBox");
			GameObject.FindGameObjectWithTag("ScoreBoard").GetComponent<AudioSource>().PlayOneShot(clip);
			PlayerPrefs.SetInt("Earning",PlayerPrefs.GetInt("Earning")+20);
			gameObject.SetActive(false);
			tm.IncreaseTime2(IncrementedTime);
			count.ResuedPeople+=1;
			count.look.Activator(count.ResuedPeople);
		}
	}
}
