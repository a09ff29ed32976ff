/*
 * Menu button handlers: one loads level selection, the other opens a store page.
 */
using UnityEngine;

public class Main_Menu_Controller : MonoBehaviour {


	


	public void SelectLevel(){
		Application.LoadLevel ("Level Selection");
	}
	public void MoreGames(){

			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
	}
}
