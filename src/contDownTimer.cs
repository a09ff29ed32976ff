using UnityEngine;
using UnityEngine.UI;
public class contDownTimer : MonoBehaviour {
	public float seconds;
	public GameObject countDown;
	public GameObject gameover;
	public int GoalTime=10;
	void Update()
	{
		// Counts down in real frame time; at zero or below, GameOver runs once, while the panel is hidden.
		seconds-=Time.deltaTime;
		countDown.gameObject.GetComponent<Text>().text = (seconds.ToString("0"));
		if(seconds <= 0 && !gameover.activeSelf)
		{
			GameOver();
		}
	}
	public void GameOver()
	{
		gameover.SetActive(true);
		gameover.transform.GetChild(2).gameObject.SetActive(true);
		// A time scale of 0 freezes play; frame time then stays 0, so the count stops falling.
		Time.timeScale = 0;
		//to stop sound.
		if(PlayerPrefs.GetInt("Music",1)==1){
							AudioListener.volume=0;
		}
		if(PlayerPrefs.GetInt("AdColony") == 1){
			AdmobAd.Instance().LoadInterstitialAd(false);
		}
	}
}
