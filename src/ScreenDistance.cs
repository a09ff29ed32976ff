using UnityEngine;

/// <summary>
/// Grows the object by 0.1 per frame, up to scale 1, while it is within one unit of sphere. It adds
/// a BoxCollider and sets clickable on entering that range. Farther than one unit, it shrinks
/// toward 0.7, removes the collider and clears clickable.
/// </summary>
public class ScreenDistance : MonoBehaviour {
	public GameObject sphere;
	int count;
	public bool clickable;

	void Update () {
		
		if(Vector3.Distance(gameObject.transform.position,sphere.gameObject.transform.position)<=1)
		{
			if(gameObject.transform.localScale.x<1f)
			{
				gameObject.transform.localScale += new Vector3(0.1f,0.1f,0);

				// count keeps a second BoxCollider from being added until a shrink step resets it
				// to zero.
				if(count==0)
				{
					gameObject.AddComponent<BoxCollider>();
					clickable = true;
					count++;
				}
				
			}
			
		}
		if(Vector3.Distance(gameObject.transform.position,sphere.gameObject.transform.position)>1f)
		{
			if(gameObject.transform.localScale.x>0.7f)
			{
				gameObject.transform.localScale -= new Vector3(0.1f,0.1f,0);
				
				Destroy(gameObject.GetComponent<BoxCollider>());
				clickable = false;
				count = 0;
			}
		}
		
		
	}
}
