/*
 * Routes on-screen control input for the helicopter scene: handlers nudge the physics component's
 * vertical and forward settings, toggle gun and NOS effect objects, and fire missiles while
 * counting ammunition in UI text. Update eases engine pitch and camera distance toward targets
 * chosen by the increasePitch and activeNos flags those handlers set. Pause, help, restart and
 * menu handlers switch Time.timeScale and AudioListener volume.
 */
using UnityEngine;

using UnityEngine.UI;
using AddsHandlerReference;

public class Central_Control : MonoBehaviour {
	

	public Helicopter_Physics phy;
	public GameObject[] guns;
	public bool shoot;
	public AudioClip missile;

	private AudioSource heli_audio;
	public bool increasePitch;



	public csGuidedSystem guided_missile_script;

	public csGun missileShoot;


	public bool activeNos;
	public GameObject[] nosEffects;
	public SmoothFollow smf;

	public csGuidedSystem check;

	public GameObject pause_and_over;

	public Text count_missile;
	public Text count_guided_missile;

	public int local_smissile_count;
	public int local_guided_missile_count;

	public AudioClip empty;

	public GameObject help;

	private GameObject pauseadds;

	/// <summary>
	/// Static, so it survives scene reloads; pause_game flips it each call, alternating AdColony
	/// and the Unity Ads helper.
	/// </summary>
	static bool addFlag=true;//Added in Ad rotation

	void Awake()
	{
		if (PlayerPrefs.GetInt ("Music", 1) == 1) {
			AudioListener.volume = 1;
		}else{
			AudioListener.volume = 0f;		
		}
		// Restores time after a load from a paused state, since restart_game leaves timeScale at
		// 0.
		Time.timeScale = 1;
		heli_audio = GameObject.FindGameObjectWithTag ("Heli").GetComponent<AudioSource> ();


		// Ammunition starts from the UI labels; int.Parse throws if a label is not a whole number.
		local_smissile_count = int.Parse(count_missile.text);
		local_guided_missile_count = int.Parse(count_guided_missile.text);
	}

	void Update()
	{
		// Factors scale with deltaTime: at 60 fps t is about 0.0033, so pitch 0.4 moves roughly
		// 0.0007 toward 0.6 per frame; at timeScale 0 nothing moves.
		if (increasePitch) {
			
			float newPitch = Mathf.Lerp (heli_audio.pitch, 0.6f, 0.2f * Time.deltaTime);
			heli_audio.pitch = newPitch;
		
		} else {
		
			float newPitch = Mathf.Lerp (heli_audio.pitch, 0.4f, 0.7f * Time.deltaTime);
			heli_audio.pitch = newPitch;
		
		}

		// Runs after the block above, so pitch is lerped twice per frame and this target is
		// applied last.
		if (activeNos) {
			
			float newPitch = Mathf.Lerp (heli_audio.pitch, 1f, 0.8f * Time.deltaTime);
			heli_audio.pitch = newPitch;
			smf.distance = Mathf.Lerp (smf.distance, 30, 1f * Time.deltaTime);
			
		} else {

			float newPitch = Mathf.Lerp (heli_audio.pitch, 0.4f, 0.7f * Time.deltaTime);
			smf.distance = Mathf.Lerp (smf.distance, 24.77f, 2f * Time.deltaTime);
			heli_audio.pitch = newPitch;

		}

	}


	public void resetAccelometer()
	{
		phy.setxy ();
	}

	public void startShooting()
	{
		// The guard makes repeat calls harmless; stopShooting always deactivates every gun.
		if (!shoot) 
		{	
			shoot = true;

			foreach (GameObject g in guns) 
			{
				g.SetActive (true);
			}
		}
	}

	public void stopShooting()
	{

		foreach (GameObject g in guns) {
			g.SetActive (false);
		}	
		shoot = false;
	}

	public void heli_forward()
	{
		// Each call adds 1, so presses accumulate until heli_stop zeroes vertical.
		phy.vertical = phy.vertical + 1;
		increasePitch = true;

	}

	public void heli_backward()
	{
		phy.vertical = phy.vertical - 1;
		increasePitch = true;
	}

	public void heli_stop()
	{
		phy.vertical = 0;
		increasePitch = false;
	}

	public void fireSimpleMissile()
	{
		if (local_smissile_count > 0) {
			missileShoot.WeaponFire ();
			local_smissile_count--;
			count_missile.text = local_smissile_count.ToString ();	
		} else {
			gameObject.GetComponent<AudioSource> ().PlayOneShot (empty);
		}

	}

	public void fire_guided_missile()
	{
		if (local_guided_missile_count > 0) {
			// With ammunition but no lock, nothing fires and no empty sound plays.
			if (check.locking) {
				guided_missile_script.touchCall ();
				local_guided_missile_count--;
				count_guided_missile.text = local_guided_missile_count.ToString ();
			} 
		} else {
			gameObject.GetComponent<AudioSource> ().PlayOneShot (empty);
		}


	}

	public void nos_Down()
	{
		phy.vertical = phy.vertical + 1;
		phy.forward_damping = 0.2f;
		phy.forward_speed = 4;
		foreach (GameObject a in nosEffects) 
		{
			a.SetActive (true);
		}
		activeNos = true;
	}

	public void nos_Up()
	{
		// Zeroes vertical, cancelling forward or backward input as well as NOS.
		phy.vertical = 0;
		phy.forward_damping = 0.05f;
		phy.forward_speed = 2;
		foreach (GameObject a in nosEffects) {
			a.SetActive (false);
		}
		activeNos = false;
	}


	public void pause_game()
	{
		
		if (addFlag) {
			addFlag = false;
			AdColony.ShowVideoAd (ADCAdManager.zoneID);
		} else {
			addFlag = true;
			UnityAdsHelper.ShowAd ();
		}
				
		pause_and_over.SetActive (true);
		Time.timeScale = 0;
		pause_and_over.transform.GetChild (0).gameObject.SetActive (true);


		AudioListener.volume = 0;
	}

	public void resume_game()
	{
		pause_and_over.transform.GetChild (0).gameObject.SetActive (false);
		pause_and_over.SetActive (false);
		Time.timeScale = 1;
		// If music is off, volume stays 0 from pause.
		if (PlayerPrefs.GetInt ("Music", 1) == 1) {
			AudioListener.volume = 1;
		}
	}

	public void restart_game()
	{
		
		if (PlayerPrefs.GetInt ("Music", 1) == 1) {
			AudioListener.volume = 1;
		}
		
		PlayerPrefs.SetInt ("Level",PlayerPrefs.GetInt("Level"));
		Application.LoadLevel ("1");
	}

	public void main_menu()
	{
		AddsHandler.GameWinNextAdds ();

		if (PlayerPrefs.GetInt ("AdColony") == 0) {
			PlayerPrefs.SetInt ("AdColony", 1);
		}

		// timeScale carries across scene loads, so it is reset before leaving.
		Time.timeScale = 1;
		Application.LoadLevel ("Main Menu");
	}

	public void help_menu()
	{
		Time.timeScale = 0;
		AudioListener.volume = 0;
		help.SetActive (true);
	}

	public void quit_back()
	{
		if (PlayerPrefs.GetInt ("Music", 1) == 1) {
			AudioListener.volume = 1;

		}
		Time.timeScale = 1;
		help.SetActive (false);
	}



}
