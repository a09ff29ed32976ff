using UnityEngine;

/// <summary>
/// Tracks damage by shrinking the x scale of the health object, not by changing current_health.
/// Collisions tagged bullet, missile or rocket take 0.05, 1 or 0.3. When the scale would reach zero
/// it is set to zero and Explode runs once, guarded by active.
/// </summary>
public class Health_Manager : MonoBehaviour {

	public float max_health = 100.0f;
	public float current_health;

	public GameObject health;
	public GameObject hittingFx;
	public bool active;

	void Awake()
	{
		current_health = max_health;
	}

	void OnCollisionEnter(Collision obj)
	{
		if(obj.collider.gameObject.tag == "bullet")
		{
			decreaseHealth(0.05f);
		}
		if(obj.collider.gameObject.tag == "missile")
		{
			Instantiate(hittingFx,obj.transform.position,Quaternion.identity);
			decreaseHealth(1f);
		}
		if(obj.collider.gameObject.tag == "rocket")
		{
			Instantiate(hittingFx,obj.transform.position,Quaternion.identity);
			decreaseHealth(0.3f);
		}
	}

	
	public void decreaseHealth(float value)
	{
		// Example: with x at 0.2, a missile (1) clamps the bar to zero, while a bullet (0.05)
		// leaves 0.15.
		if (health.gameObject.transform.localScale.x - value <= 0)
		{
			health.gameObject.transform.localScale = Vector3.zero;
			if(!active)
			{
				gameObject.GetComponent<Explosion_Manager>().Explode();
				active = true;
			}

		}
		else{
			health.gameObject.transform.localScale -= new Vector3(value,0,0);
		}
	}
}
