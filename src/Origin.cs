using UnityEngine;

/// <summary>
/// Places the obj points evenly on a circle of the given radius around this object at start. Each
/// frame it turns itself about Y by the stored x value times 6. It then sets each point's local Y
/// angle to the negative of its own.
/// </summary>
public class Origin : MonoBehaviour {
	float Yrotation;
	public int numberofPoints = 10;
	public GameObject[] obj;
	

	public float radius =500;
	
	public Vector3 originPosition = Vector3.zero;

	RaycastHit hit;
	Ray ray;
	void Start () {
		for(int i=0;i<numberofPoints;i++)
		{
			// Example: with 10 points, i = 1 gives t = 0.1, an angle of a tenth of a turn; obj
			// needs at least numberofPoints entries.
			float t=(float)i/numberofPoints;
			float angle = t * Mathf.PI *2.0f;
			
			float X = Mathf.Sin(angle) * radius;
			float Z= Mathf.Cos(angle) * radius;
			
			
			Vector3 pos = new Vector3(X,0,Z) + gameObject.transform.position;
			
			obj[i].transform.position = pos;
		}
	}
	

	void Update () {
		Yrotation-=PlayerPrefs.GetFloat("x")*6;
		gameObject.transform.localEulerAngles = new Vector3(0,Yrotation,0);
		reCalculate();
		
		// The ray only draws a debug line and does not change any state.
		if (Physics.Raycast(this.transform.position,-Vector3.forward,out hit)) 
			Debug.DrawRay(this.transform.position,hit.transform.position - this.transform.position,Color.red);


		
	}
	public void  reCalculate()
	{
		for(int i=0;i<numberofPoints;i++)
		{
			
			obj[i].transform.localEulerAngles = new Vector3(0,-this.transform.localEulerAngles.y,0);
			
		}
	}
}
