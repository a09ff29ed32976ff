/*
 * Tracks building health from rocket hits and particle hits and scales a health bar to match. At
 * zero it runs the explosion: sound, effect, camera shake, a blackened material and force on the
 * debris pieces.
 */
using UnityEngine;

public class Building_Explosions : MonoBehaviour {
	
	public GameObject healthbar;
	
	private float camShake;
	public float shakeAmount;
	
	public float commandoHealth = 100.0f;
	public float currentHealth = 100.0f;
	public float decreaseFactor = 0.5f;
	
	public AudioClip toPlay;
	public GameObject explosionFx;
	public GameObject[] explosion;	
	public Transform exlocation;

	public bool Death;

	void Update() {
		if (camShake > 0)
		{
			Camera.main.transform.localPosition += Random.insideUnitSphere * shakeAmount; 
			// With camShake 0.2 and decreaseFactor 0.5, shaking lasts 0.4 seconds.
			camShake -= Time.deltaTime * decreaseFactor;
		}
	}
	
	public void decreaseHealth(float dhealth) {
		
		
		if (dhealth <= 0)
		{
			healthbar.transform.localScale = new Vector3(0,healthbar.transform.localScale.y,healthbar.transform.localScale.z);

			if (Death == false) {
				Building_Explosion();
			}
		}
		
		else 
		{
			
			// Bar width is health/100, so 70 health gives an x scale of 0.7.
			healthbar.transform.localScale = new Vector3(dhealth * 0.01f,healthbar.transform.localScale.y,healthbar.transform.localScale.z);
		}
		
	}

	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.tag == "rocket") {
			
			// From 100, ten rocket hits reach zero.
			currentHealth -= 10f;
			decreaseHealth(currentHealth);
			
		}
	}
	
	void OnParticleCollision(GameObject other) {
		
		// From 100, two hundred particle hits reach zero.
		currentHealth -= 0.5f;
		decreaseHealth(currentHealth);
	}
	
	public void Building_Explosion() {
		
		
		
		
		gameObject.GetComponent<AudioSource>().PlayOneShot(toPlay);
		
		
		Instantiate(explosionFx,exlocation.transform.position,Quaternion.identity);
		
		camShake = 0.2f;
		gameObject.renderer.material.color = Color.black;

		
		for (int i=0; i<explosion.Length; i++) {
		
		explosion[i].gameObject.AddComponent<Rigidbody>();
		// Pushes each piece away from the building centre with force 500, radius 15 and upward
		// modifier 1.
		explosion[i].gameObject.GetComponent<Rigidbody>().AddExplosionForce(500,gameObject.transform.position,15,1);
		}
		
		// Counts the kill only once, even if Building_Explosion is called again.
		if (Death == false) {
			Enemy_Instantiater.kills++;
			Death = true;
			
			// The third child is hidden only when there are exactly three children.
			if (transform.childCount == 3) {
				transform.GetChild(2).gameObject.SetActive(false);
			}
		}
		
	}
	
	
	
}
