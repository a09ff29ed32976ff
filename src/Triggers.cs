using UnityEngine;

/// <summary>
/// Guards a play zone. When a Player-tagged object enters, GameOver is reset to None, and the
/// countdown, warning sound and messages are hidden. The listed vehicles' waypoint drivers are also
/// enabled. Leaving sets GameOver to Zone, shows the countdown and warning, and stops those
/// drivers.
/// </summary>
public class Triggers : MonoBehaviour {

	public GameObject countDown;
	public GameObject warning;
	public GameObject messaage;
	public GameObject[] cripol_o;
	public GameObject[] cripol_t;
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player") {
			PlayerPrefs.SetString("GameOver","None");
			countDown.gameObject.SetActive(false);
			// Resetting seconds here means the next exit starts a full 10-second countdown.
			countDown.gameObject.GetComponent<contDownTimer>().seconds = 10f;
			gameObject.GetComponent<AudioSource>().Stop();
			warning.SetActive(false);
			messaage.SetActive(false);
			for(int i=0;i<cripol_o.Length;i++)
			{
				cripol_o[i].GetComponent<Waypoints>().enabled = true;
			}
			for(int i=0;i<cripol_t.Length;i++)
			{
				cripol_t[i].GetComponent<Waypoints_Ultay>().enabled = true;
			}
		}
	}
	public void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player") {
			PlayerPrefs.SetString("GameOver","Zone");
			countDown.gameObject.SetActive(true);
			gameObject.GetComponent<AudioSource>().Play();
			warning.SetActive(true);
			messaage.SetActive(true);
			for(int i=0;i<cripol_o.Length;i++)
			{
				cripol_o[i].GetComponent<Waypoints>().enabled = false;
			}
			for(int i=0;i<cripol_t.Length;i++)
			{
				cripol_t[i].GetComponent<Waypoints_Ultay>().enabled = false;
			}
		}
	}
}
