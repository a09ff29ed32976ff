/*
 * When the player enters, it hides the zone's parent and flags every listed person for pickup. It
 * also releases the helicopter brakes, stops camera following, hides the joypad and plays a walk
 * animation.
 */
using UnityEngine;

public class Helidropzone : MonoBehaviour {

	public GameObject[] peoples;
	public  GameObject physicsEngine;
	public GameObject joypad;
	public SmoothFollow scr;
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{   
			// Deactivating the parent does not stop this call, so the loop below still runs.
			gameObject.transform.parent.gameObject.SetActive(false);
			for (int i=0; i < peoples.Length; i++)
			{
				peoples[i].GetComponent<Animation_Handler>().pickUp = true;
				physicsEngine.GetComponent<Helicopter_Physics>().functionBrakes(false);	
				
				scr.ready = false;
				joypad.SetActive(false);
				peoples[i].GetComponent<Animation>().CrossFade("walk_panik");
			}
		}
	
	}
}
