using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Runs the in-level HUD: intro dialogs, power-up slider, weapons, ammo, pause and help.
/// </summary>
public class Gameinterfacecontroller : MonoBehaviour
{
	
	public GameObject joypad;
	public GameObject pausepad;
	public GameObject pauseDialog;
	public GameObject pauseButton;
	public GameObject map;
	public timer time;	
	public int count;
	public SmoothFollow jsScript;
	public bool pauseDialogs  = false;
	public GameObject howTofly;
	public GameObject legends;
	public GameObject one;
	public GameObject HeliPowerUpSlider;
	public GameObject Skip;
	public GameObject[] rings; //elements of RIngsPanel
	public AudioSource[] clips;
	
	public Material mat;
	public Material mat2;
	
	public int sk2;
	public float lastValue;
	
	public csGun machineGun;
	public csGun rocket;
	
	public bool machineFire;
	
	public csGuidedSystem guided;
	
	public GameObject gun;
	public GameObject missile;
	public GameObject guidedsystem;
	
	public GameObject crossHair;
	public GameObject xsymbol;
	
	//Is used to handler the weapon change
	public int ammoRoster = 1;
	
	//Light Missile System
	public int lmissileCount = 12;
	
	//Light Guided Missile System
	public int lgmissileCount = 0;
	
	// Guns block
	public GameObject guns;
	
	// Missiles Block
	public GameObject missiles; 
	
	// guided missiles block
	public GameObject gmissiles;
	
	public GameObject help;
	public GameObject nhlp;
	public GameObject phlp;
	
	public GameObject back;
	
	private int ncount;
	
	/// <summary>
	/// Starts with controls hidden and blades stopped; the power-up slider brings them back.
	/// </summary>
	void Awake(){
		// Disable All Controls
		disableGameControls();	
		
		//turn off the blades
		GameObject.FindGameObjectWithTag("blades").GetComponent<Animation>()["topBlades4th"].speed = 0;
		GameObject.FindGameObjectWithTag("bblades").GetComponent<Animation>()["backBlades4th"].speed = 0;
		
		//initialize the earth-ish material
		mat.SetColor("_Color", new Color(mat.color.r, mat.color.g, mat.color.b, 1.0f));
		
		//initialize the wireframe material
		mat2.SetColor("_Color", new Color(mat2.color.r, mat2.color.g, mat2.color.b, 0));
		
		//Update the value of the Missile Text in Missile Panel
		missiles.transform.GetChild(0).GetComponent<Text>().text = lmissileCount.ToString("D2");
		
		//Update the value of the Guided Missile Text in Guided Missile Panel
		gmissiles.transform.GetChild(0).GetComponent<Text>().text = lgmissileCount.ToString("D2");
		
	}
	
	// Update is called once per frame
	void Update()
	{
		// Enable Game Interface Controller and Disable Power Up Selector
		if (jsScript.ready && !pauseDialogs){
			
			// After a rescue hid them, the controls come back once the power has reached 1.
			if (lastValue == 1 && !pauseButton.activeSelf){
				enableGameControls();
			}
			
			// Skip All The Level Initial Story Narration  
			Skip.SetActive(false);
			
			// If the Level Type is Level1 then Controller will execute this block 
			if (Application.loadedLevelName == "Level1"){
				// On Level1, count goes 0 to help, 1 to legends, then 2 to the slider; the
				// coroutines raise count.
				if (count == 2){
					enablePowerUpSlider();
					//Disable RIngs in Panel
					for (int i = 0; i < rings.Length; i++)
					{
						rings[i].SetActive(false);
					}
					count++;
				}else{
					// These run every frame while count stays unchanged, so the coroutines are
					// started repeatedly by name.
					if (count == 0){
						StartCoroutine("htf");
					}                       
					if (count == 1){
						StartCoroutine("lngds");
					}
				}                               
			}else{
				// Other levels skip the intro dialogs and show the slider at once.
				if (count == 0){
					enablePowerUpSlider();
					
					//Disable RIngs in Panel
					for (int i = 0; i < rings.Length; i++)
					{
						rings[i].SetActive(false);
					}
					count++;
				}
			}
		}else{
			// Skip Helicopter Starting Story Narration
			if (sk2 == 0){
				Skip.SetActive(true);
				sk2++;
			}
			//From If disable game control
			
			disableGameControls();
		}
		//Fire for machine gun
		if (machineFire){
			machineGun.WeaponFire();
		}
	}
	private IEnumerator htf()
	{				
		howTofly.GetComponent<Animation> ().CrossFade ("bigDialogAnimations");
		
		// Real-time seconds under timeScale 1; with timeScale 0 this wait stalls.
		yield return new WaitForSeconds(8);
		
		howTofly.SetActive(false);
		count++;
		StartCoroutine("lngds");
		StopCoroutine("htf");
	}
	private IEnumerator lngds()
	{				
		legends.GetComponent<Animation> ().CrossFade ("bigDialogAnimations");
		
		yield return new WaitForSeconds(8);
		legends.SetActive(false);
		// count becomes 2 only after one more second, so the slider shows after the legends close.
		StartCoroutine("delay");
		StopCoroutine("lngds");
	}
	private IEnumerator delay()
	{			
		yield return new WaitForSeconds(1);
		count++;
		StopCoroutine("delay");
	}
	public void skip(){
		jsScript.skiper = true;
	}
	public  void enablePowerUpSlider(){
		HeliPowerUpSlider.SetActive(true);
	}
	public void disablePowerUpSlider(){
		HeliPowerUpSlider.SetActive(false);
	}
	
	// This function will Enable all game controls except power up selector
	public void enableGameControls(){
		//Activate Game Controls
		joypad.gameObject.SetActive(true);
		pausepad.gameObject.SetActive(true);
		pauseButton.SetActive(true);
		time.status = true;
		gun.SetActive(true);
		guns.SetActive(true);
		
		//Check the loaded level Number and Enable appropriate controls
		if (Application.loadedLevel >= 8){
			missiles.SetActive(true);
		}else{
			missiles.SetActive(false);	
		}
		
		if (Application.loadedLevel >= 18){
			gmissiles.SetActive(true);
		}else{
			gmissiles.SetActive(false);
		}
		
		//Enable Gun Point Cross Hair Symbol
		crossHair.SetActive(true);
		
		//Enable Help Button 		
		help.SetActive(true);
		
		// The new-ammo dialog plays once per scene load on Level6 and Level16.
		if (Application.loadedLevelName == "Level6" ||Application.loadedLevelName == "Level16"){
			if (ncount == 0){
				GameObject.FindGameObjectWithTag("newAmmo").GetComponent<Animation>().Play("dialogsAnimation");
				ncount++;
			}
		}
		
	}
	
	// This method will disable all game controls
	public void disableGameControls(){
		//Deactivate Game Controls
		joypad.gameObject.SetActive(false);
		pausepad.gameObject.SetActive(false);
		time.status = false;
		pauseButton.SetActive(false);
		gun.SetActive(false);
		guns.SetActive(false);
		missiles.SetActive(false);
		gmissiles.SetActive(false);
		
		//Disable Cross Hair Symbol
		crossHair.SetActive(false);
		
		//Dissable Help Button 		
		help.SetActive(false);
	}
	
	
	// This methods will get call when the Mission complete and Enable Dialogs.
	public  void enableGameDialog(){
		
		// Setting pauseDialogs makes Update disable controls until the dialog closes.
		pauseDialogs = true;
		//Disable Game Controls
		joypad.gameObject.SetActive(false);
		pausepad.gameObject.SetActive(false);
		
		//Enable Level Complete dialogs
		pauseDialog.SetActive(true);
		
		
		//Disable Skip Button
		Skip.SetActive(false);
		
		//Disable Pause Button
		pauseButton.SetActive(false);
		
		//Disable Cross Hair Symbol
		crossHair.SetActive(false);
		// Finds the tagged "clone" object and keeps it so it can be re-enabled later.
		xsymbol = GameObject.FindGameObjectWithTag("clone").gameObject;
		xsymbol.SetActive(false);
		xsymbol.SetActive(false);
		
		gun.SetActive(false);
		
		guns.SetActive(false);
		
		
		//Disable Weapons Selector
		missiles.SetActive(false);
		gmissiles.SetActive(false);
		
		//Disable Help Button 		
		help.SetActive(false);
		
		//Disable Weapon Estimator
		weaponDisabler();
		
		//Stop All Background Sounds
		for (int i=0; i < clips.Length; i++)
		{
			clips[i].Pause();
		}
		
		//Pause Game
		Time.timeScale = 0;

		UnityAdsHelper.ShowAd();
	}
	//This methods will get call when the Mission complete and Disable Dialogs and also enable Controls.
	//Restart the game also in this methods.
	public void disableGameDialog(){
		
		// disableGameDialog reads xsymbol, so enableGameDialog or enableHelpDialog must run first
		// to set it.
		pauseDialogs = false;
		
		//Enable Game Controls
		joypad.SetActive(true);
		pausepad.SetActive(true);
		// Update stopped the timer while the dialog was open; restart it with the controls.
		time.status = true;
		pauseButton.SetActive(true);
		
		//Disable Level Complete dialogs
		pauseDialog.SetActive(false);
		
		//Enable Cross Hair Symbol
		crossHair.SetActive(true);
		
		//Disable Skip Button
		Skip.SetActive(false);
		
		//Eable Gun Point Symbol
		xsymbol.SetActive(true);
		gun.SetActive(ammoRoster == 1);
		
		//Enable Help Button 		
		help.SetActive(true);
		
		//Enable Gun Support
		guns.SetActive(true);
		
		//Enable Weapons Selector In proper Manner
		print (Application.loadedLevel);
		if (Application.loadedLevel >= 8){
			missiles.SetActive(true);
		}else{
			missiles.SetActive(false);
		}
		if (Application.loadedLevel >= 18){
			gmissiles.SetActive(true);
		}else{
			gmissiles.SetActive(false);
		}
		
		//Enable Weapon Estimator
		weaponEnabler();
		
		//Resume All Background Sounds
		for (int i=0; i < clips.Length; i++)
		{
			// Play on a paused source resumes it from the paused point.
			clips[i].Play();
		}
		
		//Resume Game
		Time.timeScale = 1;
		
	}
	
	//Aboout Helicopter And Mission Overview
	// When User Clicks the How to Fly  this method will get call
	public void enableHelpDialog(){
		
		pauseDialogs = true;
		
		//Disable joypad
		joypad.gameObject.SetActive(false);
		pausepad.gameObject.SetActive(false);
		
		//Activate Next Prew
		nhlp.SetActive(true);
		phlp.SetActive(true);
		
		//Activate Back Button
		back.SetActive(true);
		
		//Disable Skip Button
		Skip.SetActive(false);
		
		//Disable Pause Button
		pauseButton.SetActive(false);
		
		//Disable Cross Hair Symbol
		crossHair.SetActive(false);
		
		//Disable Help Button 		
		help.SetActive(false);
		
		xsymbol = GameObject.FindGameObjectWithTag("clone").gameObject;
		xsymbol.SetActive(false);
		xsymbol.SetActive(false);
		
		//Disable Point Symbol
		gun.SetActive(false);
		
		guns.SetActive(false);
		
		//Disable Weapon selector
		missiles.SetActive(false);
		gmissiles.SetActive(false);
		
		//Disable weapon Estimator
		weaponDisabler();
		
		//Stop All Background Sounds
		for (int i=0; i < clips.Length; i++)
		{
			clips[i].Pause();
		}
		
		// Moves the intro dialogs to their help-screen positions.
		howTofly.transform.localPosition = new Vector3(0,18,0);
		legends.transform.localPosition = new Vector3(0,24,0);
		
		howTofly.SetActive(true);
		nhlp.SetActive(true);
		phlp.SetActive(false);
		
		//Pause The Game
		Time.timeScale = 0;
		
	}
	
	//Disable Mission Overview and Help menu 
	public void disableHelpDialog(){
		howTofly.SetActive(false);
		legends.SetActive(false);
		
		pauseDialogs = false;
		
		//Enable Game Controls
		joypad.SetActive(true);
		pausepad.SetActive(true);
		time.status = true;
		pauseButton.SetActive(true);
		
		//Deactivate Next Prew
		nhlp.SetActive(false);
		phlp.SetActive(false);
		
		//Deactivate Back Button
		back.SetActive(false);
		
		//Enable Cross Hair Symbol
		crossHair.SetActive(true);
		
		//Disable Skip Button
		Skip.SetActive(false);
		
		//Eable Gun Point Symbol
		xsymbol.SetActive(true);
		gun.SetActive(ammoRoster == 1);
		
		guns.SetActive(true);
		
		//Enable Help Button 		
		help.SetActive(true);
		
		//Enable Weapons Selector In proper Manner
		if (Application.loadedLevel >= 8){
			missiles.SetActive(true);
		}else{
			missiles.SetActive(false);
		}
		if (Application.loadedLevel >= 18){
			gmissiles.SetActive(true);
		}else{
			gmissiles.SetActive(false);
		}
		
		//Enable Weapon Estimator
		weaponEnabler();
		
		//Resume All Background Sounds
		for (int i=0; i < clips.Length; i++)
		{
			clips[i].Play();
		}
		
		//Resume Game
		Time.timeScale = 1;
		
	} 
	public void nextHelp(){
		howTofly.SetActive(false);
		legends.SetActive(true);
		nhlp.SetActive(false);
		phlp.SetActive(true);
	}
	
	public void preHelp(){
		legends.SetActive(false);
		howTofly.SetActive(true);
		nhlp.SetActive(true);
		phlp.SetActive(false);
	}
	
	//Load Main Menu from game dialog
	public void loadMainMenu(){
		// Resets timeScale because the new scene keeps the frozen value otherwise.
		Time.timeScale = 1;
		Application.LoadLevel("Main Menu");
	}
	
	//Restart the game
	public void restartLevel(){
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	//When the Power up selector Get Changed This Method will get Call
	
	public  void Onpowerchanged(float value){
		GameObject.FindGameObjectWithTag("blades").GetComponent<Animation>()["topBlades4th"].speed = value;
		GameObject.FindGameObjectWithTag("bblades").GetComponent<Animation>()["backBlades4th"].speed = value;
		
		// Switches to a transparent shader so alpha changes can fade the material.
		mat.shader = Shader.Find("Transparent/Diffuse");
		
		//Earth Fading
		mat.SetColor("_Color", new Color(mat.color.r, mat.color.g, mat.color.b, 1.0f));
		// Second write subtracts value from full, so alpha ends at 1 - value; value 0.3 gives 0.7.
		mat.SetColor("_Color", new Color(mat.color.r, mat.color.g, mat.color.b, mat.color.a - value));
		
		//Spaceship Fading
		mat2.SetColor("_Color", new Color(mat2.color.r, mat2.color.g, mat2.color.b, value / 2));
		
		GameObject.FindGameObjectWithTag("Heli").GetComponent<AudioSource>().audio.pitch = value;
		
		// Full power (exactly 1) hands over from the slider to the game controls.
		if (value == 1){
			disablePowerUpSlider();
			enableGameControls();
		}
		lastValue = value;
		
	}
	
	//FierMachine Gun
	public void fireMachineGun(){
		machineFire = true;
	}
	public void stopMachineGun(){
		machineFire = false;
	}
	
	//Missile System or Fire Rocket
	public void fireMissile(){
		//Load Rocket And FIre
		if (lmissileCount != 0){
			rocket.WeaponFire();
			//Consume One Missile
			lmissileCount--;
			missiles.transform.GetChild(0).GetComponent<Text>().text = lmissileCount.ToString("D2");
		}else {
			missile.GetComponent<AudioSource>().Play();
		}
	}
	 
	//Guided Missile System or Fire Rocket
	public void fireGuidedMissile(){
		//Load Guided Missile And FIre
		if (lgmissileCount != 0){			
			guided.touchCall();
			//Consume One Missile
			lgmissileCount--;
			//Update the value of the Guided Missile Text in Guided Missile Panel
			gmissiles.transform.GetChild(0).GetComponent<Text>().text = lgmissileCount.ToString("D2");
		}else {
			guidedsystem.GetComponent<AudioSource>().Play();
		}
	}
	
	//Enable Weapon Selector
	public void selectGun(){
		weaponManager(1);
	}
	public void selectMissile(){
		weaponManager(2);
	}
	public void selectGmissile(){
		weaponManager(3);
	}
	/// <summary>
	/// Weapons are 1 gun, 2 missile, 3 guided; choosing the current one does nothing.
	/// </summary>
	public  void weaponManager(int newWeapon){
		if (ammoRoster == newWeapon){
			return;
		}
		
		//When Select Gun
		if (newWeapon == 1){
			// Disable Older
			disableWeapon(ammoRoster);
			//Enable Gun
			guns.GetComponent<AudioSource>().Play();
			guns.gameObject.GetComponent<Animation>().Play("selectAmmo");
			gun.SetActive(true);
			
			//Set Ammo Roster To Gun
			ammoRoster = newWeapon;
		}else if (newWeapon == 2){
			disableWeapon(ammoRoster);
			missiles.GetComponent<AudioSource>().Play();
			missiles.gameObject.GetComponent<Animation>().Play("selectAmmo");
			missile.SetActive(true);
			
			ammoRoster = newWeapon;
		}else if (newWeapon == 3){
			disableWeapon(ammoRoster);
			gmissiles.GetComponent<AudioSource>().Play();
			gmissiles.gameObject.GetComponent<Animation>().Play("selectAmmo");
			guidedsystem.SetActive(true);
			ammoRoster = newWeapon;
		}
	}
	public void disableWeapon(int weapon){
		if (weapon == 1){
			//Gun
			guns.gameObject.GetComponent<Animation>().Play("unactive");
			gun.SetActive(false);
			
		}else if (weapon == 2){
			//Missile
			missiles.gameObject.GetComponent<Animation>().Play("unactive");
			missile.SetActive(false);
			
		}else if (weapon == 3){
			//Guided Missile
			gmissiles.gameObject.GetComponent<Animation>().Play("unactive");
			guidedsystem.SetActive(false); 
		}
		
	}
	
	/// <summary>
	/// Hides only the selected weapon's object; weaponEnabler restores it.
	/// </summary>
	public void weaponDisabler(){
		if (ammoRoster == 1){
			gun.SetActive(false);
		}
		if (ammoRoster == 2){
			missile.SetActive(false);
		}
		if (ammoRoster == 3){
			guidedsystem.SetActive(false);
		}
	}
	
	public void weaponEnabler(){
		
		if (ammoRoster == 1){
			gun.SetActive(true);
		}
		if (ammoRoster == 2){
			missile.SetActive(true);
		}
		if (ammoRoster == 3){
			guidedsystem.SetActive(true);
		}
	}
	
}
