/*
 * Runs one fired projectile from spawn to removal. Start caches the bullet option, sets damage and
 * spawns a ground shadow; Update keeps the shadow under the bullet, spins it and, for bombs,
 * detonates when the target depth is reached or an enemy was touched. OnTriggerEnter passes damage
 * and direction to enemies through their enemyManager fields, plays hit effects and decides per
 * option whether the bullet survives a hit. Every removal path destroys both the bullet and its
 * shadow and calls GameManager.SkillCountCheck. When nothing was hit,
 * ScoreManager.CheckCombo(false, 0, 0) is called, except in bigger-item mode.
 */
using UnityEngine;
using System.Collections;

public class BulletManager : MonoBehaviour
{
	public GameObject effectPrefab;
	public GameObject ShadowPrefab;
	GameObject effectObj;
	GameObject bulletShadow;
	public Vector3 hitPos, shootDir;
	public GameObject bomb;
	public Vector3 bombTargetPos;
	public float bulletPower;
	public bool bBang ;
	bool bBombHit;
	/// <summary>
	/// Set once this bullet hits an enemy or fox; when still false on reaching the back wall or
	/// after a bomb blast, CheckCombo(false, 0, 0) is called.
	/// </summary>
	bool bComboHitCheck;

	public GameObject shotBullet_1, shotBullet_2;
	/// <summary>
	/// Shared across a SHOT volley: a hit by any bullet sets it on itself and on
	/// shotBullet_1/shotBullet_2, so the siblings skip the combo call at the back wall.
	/// </summary>
	public bool bShotBulletHitCheck;
	/// <summary>
	/// Index of the child whose renderer is tinted and hidden for FRUIT and TOOL bombs.
	/// </summary>
	public int randomShootIndex;

	public bool		bBiggerItemMode;

	Vector3		shadowPos;

	GameManager.bulletOption bulletOption;

	// Use this for initialization
	void Start ()
	{
        // Cached at spawn, so the option in effect when the bullet was fired governs its whole
        // flight.
        bulletOption = GameManager.Instance.currBulletOption;
		bBang = false;
		bBombHit = false;
		bComboHitCheck = false;
		bShotBulletHitCheck = false;

		SetBulletPower();

		shadowPos = transform.position;
		shadowPos.y -= 0.5f;
		// Shadow sits 0.5 below the bullet and is a separate object, so every destroy path must
		// remove it too.
		bulletShadow = Instantiate(ShadowPrefab, shadowPos, ShadowPrefab.transform.rotation) as GameObject;
		if(GameManager.Instance.currBulletGrade == GameManager.bulletGrade.EGG)
			bulletShadow.transform.localScale *= 0.3f;
		else
			bulletShadow.transform.localScale *= 0.4f;

		// Bigger-item mode doubles the bullet and grows the shadow by 1.8 on top of the 0.3 or 0.4
		// scale above; SetBulletPower doubles damage as well.
		if(bBiggerItemMode)
		{
			transform.localScale *= 2f;
			bulletShadow.transform.localScale *= 1.8f;
		}


		if(bulletOption == GameManager.bulletOption.PIERCE && gameObject != null)
		{
			effectObj = Instantiate(effectPrefab, transform.position, effectPrefab.transform.rotation) as GameObject;
			effectObj.transform.GetComponent<EffectScript>().bulletObj = gameObject;
			// Pierce bullets get an effect object that holds a reference to this bullet, and a
			// 0.5-unit box collider.
			gameObject.transform.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		shadowPos = transform.position;
		shadowPos.y -= 0.5f;
		bulletShadow.transform.position = shadowPos;


		if(GameManager.Instance.currBulletGrade == GameManager.bulletGrade.EGG)
			transform.RotateAroundLocal(Vector3.up, 0.2f);
		else
			transform.RotateAroundLocal(Vector3.forward, 0.2f);

		if(bulletOption == GameManager.bulletOption.BOMB)
		{
			if(GameManager.Instance.currBulletGrade == GameManager.bulletGrade.BULLET3)
				transform.GetChild(0).transform.renderer.material.SetColor("_Color", Color.red);
			else if(GameManager.Instance.currBulletGrade == GameManager.bulletGrade.FRUIT || GameManager.Instance.currBulletGrade == GameManager.bulletGrade.TOOL)
				transform.GetChild(randomShootIndex).renderer.material.SetColor("_Color", Color.red);
			else
				transform.renderer.material.SetColor("_Color", Color.red);
			// Detonates once: bBang blocks a second blast, and bBombHit comes from OnTriggerEnter
			// touching a hittable enemy.
			if((transform.position.z >= bombTargetPos.z || bBombHit) && !bBang)
			{
				if(GameManager.Instance.currBulletGrade == GameManager.bulletGrade.BULLET3)
					transform.GetChild(0).transform.renderer.enabled = false;
				else if(GameManager.Instance.currBulletGrade == GameManager.bulletGrade.FRUIT || GameManager.Instance.currBulletGrade == GameManager.bulletGrade.TOOL)
					transform.GetChild(randomShootIndex).renderer.enabled = false;
				else
					transform.renderer.enabled = false;
				transform.rigidbody.velocity = new Vector3(0, 0, 0);
				// Stopping and enlarging the invisible transform also enlarges its trigger
				// collider, so enemies inside the blast area trigger OnTriggerEnter during the
				// following frames.
				if(GameManager.Instance.currBulletGrade == GameManager.bulletGrade.BULLET1)
					transform.localScale = new Vector3(20, 20, 20);
				else
					transform.localScale = new Vector3(12, 12, 12);
				hitPos = transform.position;
				BombEffect();
				bBang = true;
				bBombHit = false;
			}
			else if(bBang)
			{
				
				// Runs on each frame after the blast until DestroyBomb removes the object 0.1 s
				// later; any enemy caught by the enlarged collider in that time sets
				// bComboHitCheck and suppresses this call.
				if(!bComboHitCheck && !peegmoController.Instance.bBiggerItemMode)
				ScoreManager.Instance.CheckCombo(false, 0, 0);
				StartCoroutine("DestroyBomb"); 
			}
		}
	}
	
	IEnumerator DestroyBomb()
	{
		yield return new WaitForSeconds(0.1f);
		Destroy(gameObject);
		Destroy(bulletShadow.gameObject);
		GameManager.Instance.SkillCountCheck();
	}

	void OnTriggerEnter(Collider _col)
	{
		// Enemies already in the HITED state are ignored entirely, with no effect and no
		// destruction.
		if(_col.tag == "enemy" && _col.transform.GetComponent<enemyManager>().currState != enemyManager.state.HITED)
		{
			// An enemy that cannot be hit only shows a MISS effect; the bullet keeps flying and
			// the combo flag stays unset.
			if(!_col.transform.GetComponent<enemyManager>().bCanHit)
			{
				hitPos = transform.position;
				EffectManager.Instance.ShowEffect(EffectManager.EFFECT.MISS, hitPos);
			}
			else
			{
				bComboHitCheck = true;
				if(bulletOption == GameManager.bulletOption.SHOOT || bulletOption == GameManager.bulletOption.SHOT)
				{
					// Destroy is deferred to the end of the frame, so the damage hand-off and
					// effect below still run.
					Destroy(gameObject);
					Destroy(bulletShadow.gameObject);
					GameManager.Instance.SkillCountCheck();
				}
				else if(bulletOption == GameManager.bulletOption.BOMB)
				{
					// Bombs are not destroyed here; Update sees the flag and detonates on its next
					// frame.
					bBombHit = true;
				}
				
				if(bulletOption == GameManager.bulletOption.SHOT)
				{
					bShotBulletHitCheck = true;
					if(shotBullet_1 != null)
						shotBullet_1.GetComponent<BulletManager>().bShotBulletHitCheck = true;
					if(shotBullet_2 != null)
						shotBullet_2.GetComponent<BulletManager>().bShotBulletHitCheck = true;
				}
				// Damage is delivered by setting fields on the enemy; enemyManager applies them
				// itself.
				_col.GetComponent<enemyManager>().bHit = true;
				_col.GetComponent<enemyManager>().hitDamage = bulletPower;
				_col.GetComponent<enemyManager>().hitDir = shootDir;
				
				hitPos = transform.position;
				ShowEffect();
			}
		}
		else if(_col.tag == "fox")
		{
			// bEffHit is set right after, so a fox shows a hit effect only while that flag is
			// false.
			if(!_col.transform.GetComponent<FoxManager>().bEffHit)
			{
				hitPos = transform.position;
				bComboHitCheck = true;
				if(bulletOption == GameManager.bulletOption.BOMB)
					BombEffect();
				else
					ShowEffect();
				_col.transform.GetComponent<FoxManager>().bEffHit = true;
				
				
				// Every option other than PIERCE ends on a fox, including BOMB, which plays the
				// bomb effect but does not expand.
				if(bulletOption != GameManager.bulletOption.PIERCE)
				{
					Destroy(gameObject);
					Destroy(bulletShadow.gameObject);
					GameManager.Instance.SkillCountCheck();
				}
			}

		}
		else if(_col.tag == "backWall")
		{
			// Reaching the back wall always removes the bullet; the combo call is made only for a
			// bullet that hit nothing and, for SHOT, only if no sibling in the volley hit either.
			if(!bComboHitCheck)
			{
				if(bulletOption == GameManager.bulletOption.SHOT)
				{
					if(!bShotBulletHitCheck && !peegmoController.Instance.bBiggerItemMode)
						ScoreManager.Instance.CheckCombo(false, 0, 0);
				}
				else
				{
					if(!peegmoController.Instance.bBiggerItemMode)
						ScoreManager.Instance.CheckCombo(false, 0, 0);
				}
					
			}
			Destroy(gameObject);
			Destroy(bulletShadow.gameObject);
			GameManager.Instance.SkillCountCheck();
		}

	}

	void SetBulletPower()
	{
		// Bombs use a flat 500 regardless of grade. Other grades use 50 + step × (weapon level +
		// 1), step being 20, 25, 30, 35, 40, 40 for weapon levels 0–5; e.g. BULLET2 at level 2
		// gives 50 + 25 × 3 = 125, or 250 in bigger-item mode.
		if(GameManager.Instance.currBulletOption == GameManager.bulletOption.BOMB)
		{
			bulletPower = 500;
		}
		else if(GameManager.Instance.currBulletGrade == GameManager.bulletGrade.BULLET1)
			bulletPower = 50 + (20 * (DataManager.Instance.GetWeaponLevel(0) + 1));
		else if(GameManager.Instance.currBulletGrade == GameManager.bulletGrade.BULLET2)
			bulletPower = 50 + (25 * (DataManager.Instance.GetWeaponLevel(1) + 1));
		else if(GameManager.Instance.currBulletGrade == GameManager.bulletGrade.BULLET3)
			bulletPower = 50 + (30 * (DataManager.Instance.GetWeaponLevel(2) + 1));
		else if(GameManager.Instance.currBulletGrade == GameManager.bulletGrade.EGG)
			bulletPower = 50 + (35 * (DataManager.Instance.GetWeaponLevel(3) + 1));
		else if(GameManager.Instance.currBulletGrade == GameManager.bulletGrade.FRUIT)
			bulletPower = 50 + (40 * (DataManager.Instance.GetWeaponLevel(4) + 1));
		else if(GameManager.Instance.currBulletGrade == GameManager.bulletGrade.TOOL)
			bulletPower = 50 + (40 * (DataManager.Instance.GetWeaponLevel(5) + 1));
		if(bBiggerItemMode)
			bulletPower *= 2f;
	}

	void ShowEffect()
	{
		// Shifts the effect 2 units back on z from the contact point; callers set hitPos just
		// before each call.
		hitPos.z -= 2;
		if(GameManager.Instance.currBulletGrade == GameManager.bulletGrade.EGG)
			EffectManager.Instance.ShowEffect(EffectManager.EFFECT.EGG_HIT, hitPos);
		else
			EffectManager.Instance.ShowEffect(EffectManager.EFFECT.HIT, hitPos);

		SoundManager.Instance.PlayEffectSound( SoundManager.EFFECTLIST.HIT, 1.0f, 1f );
	}

	void BombEffect()
	{
		// Pins the blast effect near ground height whatever the bullet's height.
		hitPos.y = 0.03f;
		hitPos.z -= 2;
		EffectManager.Instance.ShowEffect(EffectManager.EFFECT.BOMB, hitPos);
		SoundManager.Instance.PlayEffectSound( SoundManager.EFFECTLIST.BOMB, 1.0f, 1f );
	}
}
