using UnityEngine;

/// <summary>
/// Remembers the last object to enter this trigger. Each frame while range is set, it scales that
/// object by its distance to this object's first child. Distances in 0.4 to 0.5 and 0.2 to 0.4
/// apply different size rules, and the distance is printed each time.
/// </summary>
public class SizeHandler : MonoBehaviour {
	public Transform child;
	public GameObject entered;
	public bool range;
	public void OnTriggerEnter(Collider other)
	{
		range = true;
		entered = other.gameObject;
		
		// The child is read on every entry, so this object needs at least one child.
		child = gameObject.transform.GetChild(0);//the child in the environment
		
		print ((Vector3.Distance (entered.gameObject.transform.position, child.gameObject.transform.position)) + "");
		
		
	}
	public void OnTriggerExit(Collider other)
	{
		// Any collider leaving clears range, even one that is not entered.
		range = false;
	}
	void Update()
	{
		if(range)
		{
			float value = Vector3.Distance(entered.gameObject.transform.position,child.gameObject.transform.position);
			print ((Vector3.Distance (entered.gameObject.transform.position, child.gameObject.transform.position)) + "");
			// Between 0.4 and 0.5 units, the nested checks grow only a scale of exactly 1, to 1.1,
			// and shrink a scale of 1.2 or more.
			if(value <= 0.5 && value > 0.4f)
			{
				if(entered.gameObject.transform.localScale.x <= 1)
				{
					if(entered.gameObject.transform.localScale.x >= 1.0)
					{
						entered.gameObject.transform.localScale += new Vector3(0.1f,0.1f,0.1f);
					}
				}
				else if(entered.gameObject.transform.localScale.x >= 1.2)
				{
					entered.gameObject.transform.localScale -= new Vector3(0.1f,0.1f,0.1f);
				}
			}
			// Between 0.2 and 0.4 units, scales up to 1.3 grow by 0.1; at exactly 1.3 the first
			// branch wins, so it grows to 1.4 and then shrinks back.
			if(value <= 0.4f&& value > 0.2f)
			{
				if(entered.gameObject.transform.localScale.x <= 1.3)
				{
					entered.gameObject.transform.localScale += new Vector3(0.1f,0.1f,0.1f);
				}
				else if(entered.gameObject.transform.localScale.x >= 1.3)
				{
					entered.gameObject.transform.localScale -= new Vector3(0.1f,0.1f,0.1f);
				}
			}
		}
		else {
			MonoBehaviour.print ("NOne");
		}

	}
}
