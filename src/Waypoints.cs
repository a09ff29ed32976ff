using UnityEngine;

/// <summary>
/// Drives a vehicle along the children of next0, from index 0 toward the last child. Each
/// LateUpdate aims at the current child and casts a ray ahead. It brakes on a Collider-tagged hit,
/// or turns and moves when pausemenu is 0. Trigger entries advance the index and write a steering
/// hint. At the last index it shows the escaped message once, then three seconds later stores the
/// time and Crash and loads Game Over.
/// </summary>
public class Waypoints : MonoBehaviour {
	
	
	private int pathCounter;
	public int waypoint;
	Transform target;
	public Transform next0;//for checking over the ammount of objects inside
	public Transform next;//only one object inside
	public Transform next1;
	public float speed =2f;
	public Transform[] wheelCollders;
	public float brake;
	public Quaternion rotation;
	public Transform temp;
	float inc =0.3f;
	RaycastHit hit;
	public GameObject[] signals;
	public Transform[] uiSprites;
	public GameObject[] platformObjects;
	public Vector3 fwd;
	GameObject score;
	public Transform[] controls;
	
	public bool gameover;
	
	public GameObject crimnalEscaped;
	// Use this for initialization
	void Awake()
	{
		// target must be set before LateUpdate reads its children.
		target = next0;
		PlayerPrefs.SetFloat("speed",0);
	}
	void Start () {

		PlayerPrefs.SetInt("gameC",-1);//means no game has been played yet.
		PlayerPrefs.SetInt("menCount",0);//reset rescued count

	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		
				// The last child marks the route's end. Example: with five children, four counted
				// triggers raise waypoint from 0 to 4 and the chase ends.
				if ((waypoint != target.childCount-1))
				{
			        fwd = transform.TransformDirection(transform.forward);	
					temp = target.GetChild(waypoint).transform;
					// The ray starts 0.3 units up and reaches 500 units. A miss or a hit on
					// anything not tagged Collider moves the car only while pausemenu is 0.
					if (Physics.Raycast (transform.position + Vector3.up * inc, transform.forward, out hit, 500)) {
							Debug.DrawLine (transform.position + Vector3.up * inc, hit.point, Color.blue);
			
							if (hit.collider.tag == "Collider") {
			
									Debug.Log (hit.collider.gameObject.name);
									
									move (false);
							} 	else if (PlayerPrefs.GetInt ("pausemenu") == 0) {
									move (true);
							} 		else {
				
							}
					} else if (PlayerPrefs.GetInt ("pausemenu") == 0) {
							move (true);
					} else {
						}
				}
		else{
				
				//SPECIFICALLY FOR CHASE
				if(!gameover)
				{
					crimnalEscaped.SetActive(true);
					crimnalEscaped.GetComponent<AudioSource>().Play();
					// gameover keeps the message and the delayed Message call from repeating on
					// later frames.
					Invoke("Message",3);
					gameover = true;
				}
			}
		
	}
	public void Message()
	{
		// Needs an Explosion_Manager on this object, whose timer supplies the stored time.
		PlayerPrefs.SetInt("Time",gameObject.GetComponent<Explosion_Manager>().tm.seconds);
		PlayerPrefs.SetString("GameOver","Crash");
		Application.LoadLevel("Game Over");
	}
	void OnCollisionEnter(Collision col)
	{
			

	}
	void OnTriggerExit(Collider col)
	{
			if (col.collider.tag == "indi")//the border of indicators
			{
			}
			if(col.collider.tag == "sign")//the Border of trigger
			{
			}
	}
	void OnTriggerEnter(Collider col)
	{
		// Touching the last child counts a lap in pathCounter and sets the index back to 0. Any
		// other trigger except indi and sign advances the index.
		if(col.collider.gameObject== target.GetChild(target.childCount-1).gameObject)
		{
			
			pathCounter++;
			waypoint = 0;
		}
		else 
		{
			if(col.collider.tag != "indi" && col.collider.tag != "sign")
			{
				
				// rivalsteer becomes 1, -1 or 0 for right, left and straight; other tags still
				// advance the index without writing it.
				if(col.collider.tag == "right")
				{
					PlayerPrefs.SetFloat("rivalsteer",1);
				}
				else if(col.collider.tag == "left")
				{
					PlayerPrefs.SetFloat("rivalsteer",-1);
				}
				else if(col.collider.tag == "straight")
				{
					PlayerPrefs.SetFloat("rivalsteer",0);
				}
				
				waypoint++;
			}
			
		}
	}
	void move(bool move)
	{
				if(move)
				{
						// Slerp by deltaTime times 2 turns only part of the way each frame; the
						// car then moves speed units per second along its own forward axis.
						rotation = Quaternion.LookRotation(temp.transform.position - transform.position);
						transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * 2); //2 is speed for smoothful rotation
						
							transform.Translate(0,0,speed*Time.deltaTime);
				}
				else 
				{
						// Braking sets drag to 5 and the brake torque of the first three wheel
						// colliders to four times the mass, so wheelCollders needs three entries.
						brake = GetComponent<Rigidbody>().mass * 4 ;
						GetComponent<Rigidbody>().drag = 5;

						wheelCollders[0].GetComponent<WheelCollider>().brakeTorque = brake;
						wheelCollders[1].GetComponent<WheelCollider>().brakeTorque = brake;
						wheelCollders[2].GetComponent<WheelCollider>().brakeTorque = brake;
				}
	}
	
	
}
