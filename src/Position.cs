/*
 * Prints its BoxCollider's centre every frame.
 */
using UnityEngine;

public class Position : MonoBehaviour
{
	

	public GameObject sp;

	private void Start()
	{
	}

	private void Update()
	{
		print (GetComponent<BoxCollider>().center + "");

	}
}
