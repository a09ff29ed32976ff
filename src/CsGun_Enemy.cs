/*
 * Fires an enemy weapon while AttackKey is held, gated by fire-rate and reload timers inherited
 * from csGunBase. Each allowed shot counts ammo and picks one or all muzzles by AttackType.
 * BulletFire then spawns a projectile aimed at hair's shooting position or casts a 3D or 2D ray,
 * and adds muzzle flash, recoil and a cartridge case.
 */
using UnityEngine;

public class CsGun_Enemy : csGunBase {
	public enum AttackState
	{
		BothAttack,
		OrderAttack,
		RandomAttack,
	}
	
	public enum BulletState
	{
		Projectile,
		Raycast,
	}
	public AttackState AttackType;
	public BulletState BulletType; //발사체? 레이캐스트?
	public Transform Bullet; //탄 프리팹 연결부
	public KeyCode AttackKey = KeyCode.A; //발사키는 A
	
	private int FirePointOrder;

	// Use this for initialization
	public Enemy_Tropper_Movement hair;
	void Awake () {
		BarrelRotateKeyInput(AttackKey);
	}

	// Update is called once per frame
	void Update (){
		// FireDelay grows and ReloadDelay shrinks every frame, and WeaponFire compares both, so a
		// reload ends once ReloadDelay drops below zero.
		FireDelay += Time.deltaTime;
		ReloadDelay -= Time.deltaTime;

		if(Input.GetKey(AttackKey)) WeaponFire();//공격(A)을 누르면 발사
	}
	
	public void WeaponFire() {
		if (ReloadDelay < 0f && FireDelay > MaxFireDelayTime) {
			FireDelay = 0f;
			GunFireTypeCheck();
		}
	}

	//조준방법에 따라서 총에서 나가는 발사체의 수가 다름
	void GunFireTypeCheck() {
		// The shot that reaches MaxBulletAmmo still fires: with MaxBulletAmmo 3, the third shot
		// resets the count to 0 and starts the reload before firing below.
		BulletAmmo += 1;
		if (BulletAmmo >= MaxBulletAmmo) {
			BulletAmmo = 0;
			ReloadDelay = MaxReloadDelayTime;
		}
		
		if (AttackType == AttackState.BothAttack) {
			for (int i = 0; i < FirePoint.Length; i++) {
				BulletFire (i);
			}
		}
		//총구에서 나가는 발사체의 순서를 셋팅함
		else if (AttackType == AttackState.OrderAttack) {
			BulletFire (FirePointOrder);
			// Steps round the muzzles in order: with three fire points the index goes 0, 1, 2,
			// then back to 0 once it exceeds Length minus 2.
			if (!(FirePointOrder > FirePoint.Length - 2))
				FirePointOrder++;
			else FirePointOrder = 0;
		} else if (AttackType == AttackState.RandomAttack) {
			int FirePointNum = FirePoint.Length;//발사체의 수
			// Integer Random.Range excludes its upper bound, so rand runs from 0 to Length minus
			// 1.
			int rand = Random.Range (0, FirePointNum);
			BulletFire (rand);
		}

	}
	//총구에서 발사체를 생성함, 이펙트 생성을 함(반동, 연기, 앞불...)
	void BulletFire(int Point) {
		
		Vector3 randomSpread = (new Vector3(Random.Range(2, -2), Random.Range(2, -2), Random.Range(2, -2)))/50;

		
		if (BulletType == BulletState.Projectile)
		{
			Transform BulletGo = (Transform)Instantiate(Bullet, FirePoint[Point].position, Quaternion.identity);
			// A projectile lacking csGunBullet is given the target through csGuidedMissile
			// instead.
			if(BulletGo.transform.gameObject.GetComponent<csGunBullet>()){
				BulletGo.transform.gameObject.GetComponent<csGunBullet>().hair = hair.getShootingPosition();
			} else {
				BulletGo.transform.gameObject.GetComponent<csGuidedMissile>().hair = hair.getShootingPosition();
			}
			BulletGo.LookAt(hair.getShootingPosition());
			BulletGo.transform.forward += randomSpread;
		}
		else if (BulletType == BulletState.Raycast)
		{		//Raycast
			if(RaycastFireSound) {
				GameObject RaycastFireSoundGo = (GameObject)Instantiate(RaycastFireSound, FirePoint[Point].position, Quaternion.identity);
				Destroy(RaycastFireSoundGo, 0.5f);
			}
			if(DimissionType == csFunctionGroup.DimissionState._3D) {
				RaycastHit Fire3DHit;
				if(Physics.Raycast(FirePoint[Point].position, (FirePoint[Point].forward + randomSpread), out Fire3DHit, RaycastMaxLength)) {
					// Explosive rounds push rigidbodies around the hit point; hit effects last 0.5
					// seconds.
					if(_BulletKind == csFunctionGroup.BulletKind.Explosive) ApplyForce(TargetTag, RigidBodyHitForce, RigidBodyHitRadious, Fire3DHit.point);
					if(RaycastHitEffect) {
						GameObject RaycastHitEffectGo = (GameObject)Instantiate(RaycastHitEffect, Fire3DHit.point, Quaternion.identity);
						Destroy(RaycastHitEffectGo.gameObject, 0.5f);
					}
				}
			} else if(DimissionType == csFunctionGroup.DimissionState._2D) {
				RaycastHit2D Fire2DHit = Physics2D.Raycast(FirePoint[Point].position, (FirePoint[Point].forward + randomSpread), RaycastMaxLength);
				if(Fire2DHit) {
					if(RaycastHitEffect) {
						GameObject RaycastHitEffectGo = (GameObject)Instantiate(RaycastHitEffect, Fire2DHit.point, Quaternion.identity);
						Destroy(RaycastHitEffectGo.gameObject, 0.5f);
					}
				
				}
			}
			
		}
		
		//총구 앞에 이펙트가 발생함
		if (isMuzzle)
		{
			Transform MuzzleGo = (Transform)Instantiate(Muzzle, FirePoint[Point].position, FirePoint[Point].rotation);
			Destroy(MuzzleGo.gameObject, 0.2f);
		}
		
		//총이 흔들림(이펙트가 아니라 실제 총이 흔들림임)
		BarrelRecoil(Point);

		//총알 탄피가 튀어나옴
		if (isCatridge)
		{
			// The cartridge case uses the same Point as the muzzle, so CatridgeCasePoint needs at
			// least as many entries as FirePoint.
			Transform CatridgeCaseGo = (Transform)Instantiate(CatridgeCase, CatridgeCasePoint[Point].position, CatridgeCasePoint[Point].rotation);
			Destroy(CatridgeCaseGo.gameObject, 2f);
		}
	}
}
