/*
 * A moving dog trigger that flags a heavy hit on enemies it touches and shows a hit effect on
 * foxes. On reaching the back wall it clears GameManager.bDogsLive and destroys itself. On spawn
 * it plays a dog sound and restores the previous bullet option.
 */
using UnityEngine;

public class DogManager : MonoBehaviour {

	void OnTriggerEnter(Collider _col)
	{
		if(_col.tag == "enemy")
		{
			_col.GetComponent<enemyManager>().bHit = true;
			// The hit is only flagged here, with 1000 damage and a world-forward direction; this
			// method applies no damage itself.
			_col.GetComponent<enemyManager>().hitDamage = 1000f;
			_col.GetComponent<enemyManager>().hitDir = Vector3.forward;
			
			// enemyManager의 state가 HITED가 아니면 이펙트 표시
			if(_col.GetComponent<enemyManager>().currState != enemyManager.state.HITED){
				Vector3 pos = _col.transform.position;
				pos.y += 0.6f;
				SoundManager.Instance.PlayEffectSound(SoundManager.EFFECTLIST.HIT, 1.0f, 1.0f);
				EffectManager.Instance.ShowEffect(EffectManager.EFFECT.HIT, pos);
			}
		}
		else if(_col.tag == "fox")
		{
			// bEffHit makes the fox show the effect once, even if it is touched again, until
			// FoxManager's Start clears it.
			if(_col.GetComponent<FoxManager>().bEffHit == false)
			{
				Vector3 pos = _col.transform.position;
				pos.y += 1.5f;
				pos.z -= 2.0f;
				SoundManager.Instance.PlayEffectSound(SoundManager.EFFECTLIST.HIT, 1.0f, 1.0f);
				EffectManager.Instance.ShowEffect(EffectManager.EFFECT.HIT, pos);
				_col.GetComponent<FoxManager>().bEffHit = true;
			}
		}
		else if(_col.tag == "backWall")
		{
			GameManager.Instance.bDogsLive = false;
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () {
		SoundManager.Instance.PlayEffectSound(SoundManager.EFFECTLIST.DOG, 0.1f, 1.0f);
		GameManager.Instance.currBulletOption = GameManager.Instance.prevBulletOption;
	}
}
