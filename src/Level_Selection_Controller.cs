/*
 * Switches between two level selection pages. Start hides the left arrow because page one shows
 * first. Each arrow hides itself, shows the other arrow and starts a coroutine that slides the
 * current page out.
 */
using UnityEngine;
using System.Collections;

public class Level_Selection_Controller : MonoBehaviour {


	public GameObject page1;
	public GameObject page2; 

	public GameObject larrow;
	public GameObject rarrow;

	public bool leftv = false;
	public bool rightv = true;

	// Use this for initialization
	void Start () {
		larrow.SetActive (false);
	}
	public void left(){
	
		rarrow.SetActive (true);
		larrow.SetActive (false);
		StartCoroutine ("Rcoh");
	}

	public void right(){
		rarrow.SetActive (false);
		larrow.SetActive (true);
		StartCoroutine ("lcoh");
	}
	
	private IEnumerator lcoh(){
		
		page1.GetComponent<Animation> ().CrossFade ("levelSelectionSlider");
		
		// The outgoing page stays active for 0.5 s so its slide-out crossfade shows before the
		// pages swap and the new page slides in.
		yield return new WaitForSeconds(0.5f);
		page1.SetActive(false);
		page2.SetActive(true);
		page2.GetComponent<Animation> ().CrossFade ("levelSelectionSliderIn");
		StopCoroutine ("lcoh");
	}
	private IEnumerator Rcoh(){
		
		page2.GetComponent<Animation> ().CrossFade ("levelSelectionSlider");
		
		yield return new WaitForSeconds(0.5f);
		page2.SetActive(false);
		page1.SetActive(true);
		page1.GetComponent<Animation> ().CrossFade ("levelSelectionSliderIn");
		StopCoroutine ("Rcoh");
	}
}
