/*
 * Animation event receivers that show or hide this object and close the settings panel through
 * camera animations.
 */
using UnityEngine;

public class Animation_Events : MonoBehaviour {
	
	public void Setting_Animation(float value) {
		// Only exactly 1 shows the object; any other value, such as 0.5, hides it.
		if (value == 1) {
			gameObject.SetActive(true);
			
		}
		
		else {
			
			gameObject.SetActive(false);
		}
	}
	
	public void Main_Camera(int num) {
		if (num == 0) {
			}
		if (num == 1) {
			
		}
	}
	
	public void Level_Selection(int num) {
		if (num == 0) {
			// The flag is cleared before the close animations start.
			GameObject.FindGameObjectWithTag("Menu Controls").GetComponent<Menu_Controls>().SettingsManagement = false;
			Camera.main.GetComponent<Camera_Animation_Event_Handler>().settings.Play("Setting_Close_Animation");
			Camera.main.GetComponent<Animation>().Play("cmp");
		}
		
		
		
	}
}
