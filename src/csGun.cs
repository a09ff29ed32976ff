using UnityEngine;

/// <summary>
/// The player's gun: fires its bullet prefab from each muzzle at the CrossHair's point.
/// </summary>
public class csGun : csGunBase {

	public Transform Bullet;
	public CrossHair hair;

	void Update () {
		FireDelay += Time.deltaTime;
		ReloadDelay -= Time.deltaTime;
	}

	// Same rule as CsGun_Enemy: the fire delay must have passed and no reload be running.
	public void WeaponFire () {
		if (ReloadDelay < 0f && FireDelay > MaxFireDelayTime) {
			FireDelay = 0f;
			BulletAmmo += 1;
			if (BulletAmmo >= MaxBulletAmmo) {
				BulletAmmo = 0;
				ReloadDelay = MaxReloadDelayTime;
			}
			for (int i = 0; i < FirePoint.Length; i++) {
				Transform BulletGo = (Transform)Instantiate(Bullet, FirePoint[i].position, Quaternion.identity);
				BulletGo.GetComponent<csGunBullet>().hair = hair.getShootingPosition();
				BulletGo.LookAt(hair.getShootingPosition());
				BarrelRecoil(i);
			}
		}
	}
}
