using UnityEngine;
using System.Collections;

/// <summary>
/// What every gun holds: its muzzles, fire and reload timing, ammo, ray settings and effects.
/// </summary>
public class csGunBase : MonoBehaviour {

	public Transform[] FirePoint;
	public float FireDelay;
	public float MaxFireDelayTime = 0.1f;
	public float ReloadDelay;
	public float MaxReloadDelayTime = 2.0f;
	public int BulletAmmo;
	public int MaxBulletAmmo = 30;

	public csFunctionGroup.DimissionState DimissionType = csFunctionGroup.DimissionState._3D;
	public csFunctionGroup.BulletKind _BulletKind;
	public string TargetTag;
	public float RigidBodyHitForce = 500.0f;
	public float RigidBodyHitRadious = 5.0f;
	public float RaycastMaxLength = 1000.0f;
	public GameObject RaycastFireSound;
	public GameObject RaycastHitEffect;

	public bool isMuzzle;
	public Transform Muzzle;
	public bool isCatridge;
	public Transform CatridgeCase;
	public Transform[] CatridgeCasePoint;

	public KeyCode BarrelKey;

	// Pushes the rigidbodies of every object with that tag away from the point, within the radius.
	public void ApplyForce(string tag, float force, float radius, Vector3 point) {
		foreach (GameObject g in GameObject.FindGameObjectsWithTag(tag)) {
			if (g.rigidbody) {
				g.rigidbody.AddExplosionForce(force, point, radius);
			}
		}
	}

	// Kicks that muzzle's barrel back a little; it recovers a tenth of a second later.
	public void BarrelRecoil(int Point) {
		StartCoroutine(Recoil(FirePoint[Point]));
	}

	IEnumerator Recoil(Transform barrel) {
		Vector3 kick = barrel.forward * 0.1f;
		barrel.position -= kick;
		yield return new WaitForSeconds(0.1f);
		barrel.position += kick;
	}

	public void BarrelRotateKeyInput(KeyCode key) {
		BarrelKey = key;
	}
}
