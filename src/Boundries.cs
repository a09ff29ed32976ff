/*
 * Trigger zone that hides the countdown and warnings while the player is inside and shows them
 * when the player leaves.
 */
using UnityEngine;

public class Boundries : MonoBehaviour {

	public GameObject countDown;
	public GameObject warning;
	public GameObject messaage;
	public GameObject gameover;

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			countDown.gameObject.SetActive (false);
			// Each re-entry resets the timer to 10, so the next exit starts the countdown from
			// full.
			countDown.gameObject.GetComponent<contDownTimer>().seconds = 10;
			warning.SetActive(false);
			messaage.SetActive(false);

		}
	}

	
	void OnTriggerExit(Collider other){
		if(other.gameObject.tag == "Player"){
			
			countDown.gameObject.SetActive (true);
			warning.SetActive(true);
			messaage.SetActive(true);
		}
	}

}
