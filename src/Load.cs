using UnityEngine;

/// <summary>
/// On start, sets the splash preferences through the ads handler, then loads Main Menu after 1.2
/// seconds.
/// </summary>
public class Load : MonoBehaviour {
	void Start()
	{
		AddsHandlerReference.AddsHandler.SetSplashPreferences();
		Invoke("loading",1.2f);
	}
	public void loading()
	{
		Application.LoadLevel("Main Menu");
	}
}
