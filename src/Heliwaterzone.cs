using UnityEngine;

/// <summary>
/// The lowered officer's trigger: touching a person in the water starts their lift.
/// </summary>
public class Heliwaterzone : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other)
	{
		Animation_Handler_Water person = other.GetComponent<Animation_Handler_Water>();
		if (person)
		{
			person.pickUp = true;
		}
	}
}
