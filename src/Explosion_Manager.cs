/*
 * Destroys a vehicle when Explode is called, which Health_Manager does once its bar is used up. It
 * stops the vehicle's waypoint driver, plays the blast sound and effect, throws the explosion
 * parts with physics and hides the toDisable objects. Then, when police is false, it adds 20 to
 * the stored Earning, extends the timer, counts one rescue and deactivates itself. When police is
 * true, it shows the game-over panel and loads the Game Over scene two seconds later.
 */
using UnityEngine;

public class Explosion_Manager : MonoBehaviour {
	public GameObject[] explosion;
	public GameObject[] toDisable;
	public AudioClip toPlay;
	public GameObject explosionFx;
	public RescueCount count;
	public bool police;
	public GameObject gameover;
	public timer tm;
	//for the score;
	public csCrossHair xhair;
	public int increamentTime;
	/// <summary>
	/// Picks the driver to stop: false disables Waypoints, true disables Waypoints_Ultay.
	/// </summary>
	public bool apposite;

	public bool scoreUpdate;
	public bool arrowUpdate;
	public void Explode()
	{

	if (!apposite) {
				gameObject.GetComponent<Waypoints> ().enabled = false;
		} else {
				gameObject.GetComponent<Waypoints_Ultay> ().enabled = false;
		}
		gameObject.GetComponent<AudioSource>().Stop ();
		gameObject.GetComponent<AudioSource>().minDistance =500;
		gameObject.GetComponent<AudioSource>().PlayOneShot (toPlay);
		Instantiate (explosionFx,transform.position,Quaternion.identity);
		for (int i=0; i<explosion.Length; i++) {
			explosion[i].gameObject.AddComponent<Rigidbody>();
			explosion[i].gameObject.GetComponent<Rigidbody>().AddExplosionForce(500,gameObject.transform.position,15,1.0f);
		}
		for(int i=0;i<toDisable.Length;i++)
		{
			toDisable[i].gameObject.SetActive(false);
		}
		if (!police) {
			PlayerPrefs.SetInt ("Earning", PlayerPrefs.GetInt ("Earning") + 20);
			tm.IncreaseTime2 (increamentTime);
			xhair.GetComponent<csCrossHair>().renderAvailable = false;
			// scoreUpdate and arrowUpdate stop a repeated Explode from counting the rescue twice
			// or calling Activator twice.
			if (!scoreUpdate) {
				count.ResuedPeople += 1;
				scoreUpdate = true;
			}

			if ((count.ResuedPeople != count.TotalRescueCount)&&!arrowUpdate) {
				count.look.Activator (count.ResuedPeople);
				arrowUpdate = true;
			}
			gameObject.SetActive (false);
		} else {
			gameover.SetActive(true);
			gameover.GetComponent<AudioSource>().Play();
			// The time and the Crash result are stored only while no other end result has been
			// written.
			if (PlayerPrefs.GetString("GameOver") == "None") {
				PlayerPrefs.SetInt("Time",tm.seconds);
				PlayerPrefs.SetString ("GameOver", "Crash");
			}
			// Invoke finds the method by name, so lost must keep this exact name.
			Invoke("lost",2f);
		}
	}
	public void lost(){
		Application.LoadLevel ("Game Over");
	}
}
