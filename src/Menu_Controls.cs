using UnityEngine;

public class Menu_Controls : MonoBehaviour {

	// True while the settings panel is open.
	public bool SettingsManagement;
}
