using UnityEngine;
using System.Collections;

/// <summary>
/// Ends the level for the helicopter. Entering a trigger tagged Environment or water while GameOver
/// is None blows the heli parts apart and plays the explosion. After 1.5 seconds it stores the time
/// and a Crash result and loads Game Over. A collision with Endzone stores the time and
/// LevelComplete and loads that scene at once.
/// </summary>
public class HeliDest : MonoBehaviour {
	public GameObject[] heliparts;
	public GameObject explosion;
	public AudioClip exp;
	public timer tm;
	public GameObject gameover;
	/// <summary>
	/// crashed blocks a second trigger during the 1.5 seconds before des writes GameOver.
	/// </summary>
	bool crashed;
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag=="Environment" || other.gameObject.tag == "water") {
			// Only reacts once, while no end condition is set, so a crash is not handled twice.
			if (PlayerPrefs.GetString("GameOver") == "None" && !crashed) {
			crashed = true;
			for (int i=0; i<heliparts.Length; i++) {
				heliparts[i].gameObject.AddComponent<Rigidbody>();
				heliparts[i].rigidbody.AddExplosionForce(500,gameObject.transform.position,15,1.0f);
			}
			GameObject.FindGameObjectWithTag("Heli").GetComponent<AudioSource>().Stop();
			GameObject.FindGameObjectWithTag("Heli").GetComponent<AudioSource>().PlayOneShot(exp);
			Instantiate (explosion,transform.position,Quaternion.identity);
			StartCoroutine(des());
			}
		}
	}
	IEnumerator des()
	{
		gameover.SetActive(true);
		gameover.GetComponent<AudioSource>().Play();
		// The delay lets the explosion and panel sound play before the scene changes.
		yield return new WaitForSeconds (1.5f);
		PlayerPrefs.SetInt ("Time", tm.seconds);
		PlayerPrefs.SetString ("GameOver", "Crash");
		Application.LoadLevel ("Game Over");
	}
	public void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Endzone") {
			PlayerPrefs.SetInt("Time",tm.seconds);
			PlayerPrefs.SetString ("GameOver", "LevelComplete");
			Application.LoadLevel ("Game Over");
		}
	}

}
