/*
 * Aims every gun in guns each frame: at the first entry of Enemy_Instantiater.filtered when there
 * is one, otherwise at whatever a camera ray through the crosshair point hits, and stores that
 * target for getShootingPosition. The crosshair shows red while locked on and faint white
 * otherwise.
 */
using UnityEngine;
using System.Linq;

public class CrossHair : MonoBehaviour {
	public GameObject[] guns;
	public GUITexture _crosshair;
	public bool insight;
	private GUITexture cross;
	public float damping;
	Vector3 shootingPosition;
	// Use this for initialization

	void Awake () {
		if (cross == null) {
			cross = Instantiate (_crosshair,new Vector3(.5f, .65f, 0), Quaternion.identity)as GUITexture;
		} else {
			cross.transform.position = new Vector3(.5f, .65f, 0);
		}
		cross.color = new Color(cross.color.r, cross.color.g, cross.color.b, 0.2f);
	}
	
	// Update is called once per frame
	private Vector3 tviewport;
	void Update () {
		if (Enemy_Instantiater.filtered.Count > 0) {
			cross.color = Color.red;
			foreach (GameObject g in guns) {
				Quaternion rotation = Quaternion.LookRotation(Enemy_Instantiater.filtered.ElementAt(0).Value - g.transform.position);
				// Slerp by deltaTime times damping turns each gun only part of the way per frame:
				// at 60 fps with damping 6, it covers a tenth of the remaining angle.
				g.transform.rotation = Quaternion.Slerp (g.transform.rotation, rotation, Time.deltaTime * damping);
				shootingPosition = Enemy_Instantiater.filtered.ElementAt(0).Value;
			}
		} else {
			tviewport = new Vector3 (.5f, .65f, 0);
			cross.color = new Color(1, 1, 1, 0.2f);
			Ray ray = Camera.main.ViewportPointToRay (tviewport);
			int layerMask = 1<<12;
			// Inverting the bit mask lets the ray hit every layer except layer 12; on a miss,
			// shootingPosition keeps its last value.
			layerMask = ~layerMask;
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit, Mathf.Infinity, layerMask)) {
				Vector3 hitPoint = hit.point;
				foreach (GameObject g in guns) {
					Quaternion targetRotation = Quaternion.LookRotation (hitPoint - g.transform.position);
					g.transform.rotation = Quaternion.Slerp (g.transform.rotation, targetRotation, Time.deltaTime * damping);
				}
				shootingPosition = hitPoint;
			}
		}
	}

	public Vector3 getShootingPosition () {
		return shootingPosition;
	}
}
