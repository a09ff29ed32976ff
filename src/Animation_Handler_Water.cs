/*
 * Handles one person waiting in water through three steps: standing idle, being lifted, and being
 * delivered. When the player enters its trigger, the person plays a cheer animation. Another
 * component sets pickUp, and the next Update attaches the person to tBattached and sets moveUp.
 * While moveUp is set, Update raises the carrier, and a later player entry counts the rescue. That
 * entry adds to the rescue count, the earnings and the timer. It then returns camera and controls
 * to normal and deactivates the carrier's parent and this person.
 */
using UnityEngine;
using System.Collections;

public class Animation_Handler_Water : MonoBehaviour {

	public bool pickUp;
	private GameObject player;
	public bool	Inrange;
	public bool lift;
	public GameObject tBattached;
	public GameObject carrier;
	public bool moveUp;
	public GameObject mainController;
	public GameObject helicopterObject;
	private SmoothFollow jsScript;
	public GameObject altiCal;
	public RescueCount rescue;
	public GameObject redBlip;
	public timer tm; 
	public Rescuer_Look arhandler;

	public GameObject four;

	public int count;
	public int count2;

	// Called when player enters the Rescue trigger.
	void OnTriggerEnter(Collider other)
	{
		// This branch runs on every player entry, including the delivery entry handled below.
		if (other.gameObject.tag == "Player")
		{
			//Checks whether collider of trigger collider is 'Player'
			player = other.gameObject;
			Inrange = true;
			
			Animation anim = GetComponent<Animation>();
			anim.CrossFade("applause3");

			// count limits the Level11 prompt to the first entry; dfour hides it again after seven
			// seconds.
			if (Application.loadedLevelName == "Level11"&&count == 0){
				four.SetActive(true);
				StartCoroutine("dfour");
				count++;
			}
		}

		// A player entry counts as a rescue only once a pickup has set moveUp.
		if (moveUp && other.gameObject.tag == "Player")
		{   
			rescue.ResuedPeople++;
			redBlip.gameObject.SetActive(false);

			if (count2 == 0){
				GameObject.FindGameObjectWithTag("ScoreBoard").GetComponent<Animation>().CrossFade("ScoreBox");
				GameObject.FindGameObjectWithTag("ScoreBoard").GetComponent<AudioSource>().Play();
				count2++;
			}

			PlayerPrefs.SetInt("Earning", PlayerPrefs.GetInt("Earning")+20);

			// With total 3, i steps 0, 1, 2 and then stays at 2, which keeps it a valid index into
			// the look target list.
			if (	arhandler.i != arhandler.total - 1){
				arhandler.i++;
			}

			jsScript = GameObject.Find("heck").GetComponent<SmoothFollow>();
			jsScript.target = jsScript.temp;
			jsScript.ready = true;
			tm.IncreaseTime();

			altiCal.GetComponent<Altitude_Calculator>().cameraRotation = false;
			PlayerPrefs.SetFloat("camera", 0);
			PlayerPrefs.SetFloat("camHeight",11.1f);
			mainController.gameObject.SetActive(true);
			helicopterObject.gameObject.GetComponent<Helicopter_Physics>().functionBrakes(true);	
			moveUp = false;
			// The carrier's local y is reset to the same value that Update compares against.
			carrier.gameObject.transform.localPosition = new Vector3(0.4000411f,-9.849998f, -0.3399564f); 
			altiCal.GetComponent<Altitude_Calculator>().officier.transform.localPosition = altiCal.GetComponent<Altitude_Calculator>().officierStart;
			carrier.transform.parent.gameObject.SetActive(false);
			gameObject.SetActive(false);
		
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{ 
			Animation anim = GetComponent<Animation>();
			anim.CrossFade("run_panik");

		}
	}

	IEnumerator resize(){
		yield return new WaitForSeconds(1.50f);
		GameObject.FindGameObjectWithTag("ScoreBoard").transform.localScale -= new Vector3(10000000000f, 1000000000f, 1000000000f);
	}

	/// <summary>
	/// It waits seven seconds, then hides the prompt.
	/// </summary>
	IEnumerator dfour(){
		yield return new WaitForSeconds(7.0f);
		four.SetActive(false);
		StopCoroutine("dfour");
	}

	// Update is called once per frame
	void Update () {
	
		// pickUp is a one-shot request that is cleared in the same frame, so the reparenting and
		// collider swap run once.
		if (pickUp)
		{
			transform.parent = tBattached.transform;
			lift = true;
			gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
			pickUp = false;
			moveUp=true;
			gameObject.GetComponent<SphereCollider>().enabled = false;
			gameObject.GetComponent<CapsuleCollider>().enabled = true;
		}
		
		if (moveUp)
		{
			if (carrier.gameObject.transform.position.y > -9.849998)
			{
				// -Vector3.down points up, so the carrier rises 1.5 units per second while its
				// world y is above -9.849998.
				carrier.transform.Translate(-Vector3.down * Time.deltaTime * 1.5f);
			}
		}
		
	}
}
