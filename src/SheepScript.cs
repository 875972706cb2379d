using UnityEngine;

/// <summary>
/// A sheep at its house. A wolf going for its target takes the sheep it touches and carries it.
/// When its carrier is hit away the sheep comes home and counts as saved; when it is dropped it
/// comes home; when the carrier escapes, enemyManager destroys it and it is lost.
/// </summary>
public class SheepScript : MonoBehaviour
{
	public SoundManager.EFFECTLIST sheepSound;
	public Vector3 carryOffset;

	private Vector3 homePos;
	private enemyManager carrier;
	private bool bCarried;

	void Start()
	{
		homePos = transform.position;
	}

	void OnTriggerEnter( Collider _col )
	{
		if( _col.tag != "enemy" || bCarried )
		{
			return;
		}

		enemyManager wolf = _col.GetComponent<enemyManager>();
		if( wolf.currState == enemyManager.state.GOTOHOUSE && !wolf.bKidnap )
		{
			carrier = wolf;
			bCarried = true;
			wolf.bKidnap = true;
			wolf.kidnappedSheep = gameObject;
			wolf.PlayKidnapAni();
			SoundManager.Instance.PlayEffectSound( sheepSound, 1f, 1f );
		}
	}

	void Update()
	{
		if( !bCarried )
		{
			return;
		}

		if( carrier != null && carrier.currState == enemyManager.state.HITED )
		{
			GameManager.Instance.p_saveSheep.Value++;
			SoundManager.Instance.PlayEffectSound( SoundManager.EFFECTLIST.SHEEP_BACK, 1f, 1f );
			GoHome();
		}
		else if( carrier == null || !carrier.bKidnap || carrier.kidnappedSheep != gameObject )
		{
			GoHome();
		}
		else
		{
			transform.position = carrier.transform.position + carryOffset;
		}
	}

	void GoHome()
	{
		bCarried = false;
		carrier = null;
		transform.position = homePos;
	}
}
