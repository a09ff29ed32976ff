using UnityEngine;
using System.Linq;

/// <summary>
/// Locks on while an enemy is in view and launches guided missiles.
/// </summary>
public class csGuidedSystem : MonoBehaviour {

	public bool locking;
	public Transform FirePoint;
	public Transform Missile;

	void Update () {
		locking = Enemy_Instantiater.filtered.Count > 0;
	}

	// Homes on the nearest enemy in view, or flies straight ahead with no lock.
	public void touchCall () {
		Transform missile = (Transform)Instantiate(Missile, FirePoint.position, FirePoint.rotation);
		if (locking) {
			missile.GetComponent<csGuidedMissile>().hair = Enemy_Instantiater.filtered.ElementAt(0).Value;
		}
		else {
			missile.GetComponent<csGuidedMissile>().hair = FirePoint.position + FirePoint.forward * 1000;
		}
	}
}
