using UnityEngine;

/// <summary>
/// On Awake, adds 1 through 20 to the stored UnlockedLevel, raising it by 210 each time.
/// </summary>
public class Unlock_Levels : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		for(int i=1;i<=20;i++)
		{
				PlayerPrefs.SetInt("UnlockedLevel",PlayerPrefs.GetInt("UnlockedLevel")+i);
		}
	}
}
