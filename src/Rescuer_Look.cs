/*
 * Turns each frame toward peoples[i] while look is set. Activator(t) moves to rescue t: it hides
 * person, police and path t-1 and shows entry t. It also retargets the crosshair and shows `next`
 * for three seconds.
 */
using UnityEngine;

public class Rescuer_Look : MonoBehaviour {

	public GameObject[] peoples;
	public  GameObject[] police;
	public GameObject next;
	public csCrossHair hair; 
	public int i;

	public GameObject[] paths;

	public int total = 1;

	public bool look = true;
	
	void Update () {
		if (look){
			gameObject.transform.LookAt(peoples[i].transform.position);
			print(peoples[i].gameObject.name);
		}
	}
	
	public void Activator(int t){
		// With total 3, only t of 1 or 2 acts, for example Activator(1) swaps entry 0 for entry 1.
		// t equal to total does nothing.
		if (t != total)
		{
			next.SetActive(true);
			next.GetComponent<AudioSource>().Play();
			peoples[t-1].SetActive(false);
			police[t-1].SetActive(false);
			
			paths[t-1].SetActive(false);
			paths[t].SetActive(true);
			
			peoples[t].SetActive(true);
			police[t].SetActive(true);
			
			hair.set_Renderer = peoples[t].transform.GetChild(0).transform.GetChild(0).renderer;
			hair.car = peoples[t].gameObject;
			hair.renderAvailable = true;
			
			i++;
			Invoke("checkandkich",3.0f);
			
		}
	}
	
	
	public void checkandkich(){
		next.SetActive(false);
	}
}
