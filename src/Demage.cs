/*
 * Tracks the player's health on collisions, shrinks a health bar to match, and on death either
 * pauses with a retry prompt or blows the player apart and shows the losing screen. Collisions
 * lower Current_Health and call Health_Manager, which then chooses between the prompt and
 * Explosion.
 */
using UnityEngine;

public class Demage : MonoBehaviour 
{
	public float Player_Health = 100.0f;//control health
	private float Current_Health = 100.0f;
	public GameObject health;
	public float decreaseFactor = 0.5f; //.5f
	private float camShake;
	public float shakeAmount;
	public AudioClip toPlay;
	public GameObject explosionFx; //the particle generated when palyer dies
	public GameObject[] explosion; // polygons that need to be destroyed
	private bool dead = false;
	public GameObject losingConds;
	GameObject save;

	void Awake ()
	{
		PlayerPrefs.SetInt ("LocalRetry", 1);
		save = GameObject.Find ("Save Me");
		// Find must run before deactivating, because it does not return inactive objects.
		save.SetActive (false);
	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Enemy Rocket") {
			Current_Health -= 5.0f;
			Health_Manager();
		}

		if (collision.gameObject.tag == "Environment" || collision.gameObject.tag == "water" || collision.gameObject.tag == "Enemy Helicopter") {
			// A full 100 damage kills from full health in one hit.
			Current_Health -= 100.0f;
			Health_Manager ();
		}
	}

	void Health_Manager()
	{
		if(Current_Health <= 0.0f)
		{

			health.transform.localScale=new Vector3(0.0f,1,1);
			// Both counters must be above zero to offer a retry, and GlobalRetry counts as 3 when
			// unset.
			if (PlayerPrefs.GetInt ("GlobalRetry", 3) > 0 && PlayerPrefs.GetInt ("LocalRetry", 1) > 0) {
				Time.timeScale = 0.0f;
				save.SetActive (true);
			} else {
				Explosion ();
			}
		}
		else
		{
			// The bar's x scale is the health fraction, so one rocket (100 to 95) gives 0.95.
			health.transform.localScale=new Vector3((Current_Health*0.01f),1,1);
		}
	}

	public void restoreHealth() {
		Current_Health = 100.0f;
		health.transform.localScale=Vector3.one;
	}

	public void Explosion()
	{
		transform.parent.gameObject.GetComponent<AudioSource>().PlayOneShot(toPlay);
		Instantiate (explosionFx, transform.position, Quaternion.identity);
		camShake = 2.0f;
		gameObject.GetComponent<BoxCollider> ().enabled = false;
		GameObject.FindGameObjectWithTag ("crossHair").SetActive (false);
		for (int i = 0; i < explosion.Length; i++) {

			// Each piece gets a Rigidbody so it can be thrown outward from the player within
			// radius 15.
			explosion [i].gameObject.AddComponent <Rigidbody> ();
			explosion [i].gameObject.GetComponent<Rigidbody> ().AddExplosionForce (500.0f, gameObject.transform.position, 15.0f, 1.0f);
		}
		Invoke ("End", 1);
	}

	public void End()
	{ 
		Time.timeScale = 0.0f;
		AudioListener.volume = 0f;
		losingConds.SetActive (true);

		// The losing screen's third child is shown here.
		losingConds.transform.GetChild (2).gameObject.SetActive (true);

		if (PlayerPrefs.GetInt ("AdColony") == 1) {
			AdmobAd.Instance ().LoadInterstitialAd (false);
		}
		if (PlayerPrefs.GetInt ("Music", 1) == 1) {
			AudioListener.volume = 0f;
		}
	}
}
