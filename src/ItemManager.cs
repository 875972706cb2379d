/*
 * RandomGenItem picks an item prefab at random, places it where it was asked and hands the item's
 * index, cast to EItem, to the ItemEffect coroutine. The coroutine applies the effect by writing
 * GameManager's stone count or mode flags and peegmoController's bBiggerItemMode, plays its
 * sounds, and for whistle and radio spawns a pulse at the slingshot. After the wait it clears
 * those flags and removes the item object.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Shows one of four items where a fox fell and applies it at once: stones, whistle (pet skill
/// mode), power-up (bigger shots) or radio (wolves flee). bCurrItemExist stays true until the
/// effect ends, itemEffectTime seconds later.
/// </summary>
public class ItemManager : MonoBehaviour
{
	private static ItemManager _instance;

	public static ItemManager Instance
	{
		get
		{
			if( _instance == null )
			{
				_instance = FindObjectOfType( typeof( ItemManager ) ) as ItemManager;

				if( _instance == null )
				{
					_instance = new GameObject( "itemManager" ).AddComponent< ItemManager >();
				}
			}
			return _instance;
		}
	}

	public enum EItem { STONE, WHISTLE, POWERUP, RADIO };

	const int ADD_STONE_COUNT = 10;

	public bool bCurrItemExist;
	public GameObject[] itemPrefabs;		// in EItem order
	public GameObject pulsePrefab;
	public float itemEffectTime;

	public void RandomGenItem( Vector3 _position )
	{
		bCurrItemExist = true;
		// The integer Random.Range leaves out its maximum, so four prefabs give 0 to 3;
		// itemPrefabs must follow the order of EItem for the cast below to match.
		int item = Random.Range( 0, itemPrefabs.Length );
		GameObject itemObj = Instantiate( itemPrefabs[item], _position, itemPrefabs[item].transform.rotation ) as GameObject;
		StartCoroutine( ItemEffect( (EItem)item, itemObj ) );
	}

	IEnumerator ItemEffect( EItem _item, GameObject _itemObj )
	{
		GameManager gameManager = GameManager.Instance;

		switch( _item )
		{
			case EItem.STONE :
				// Stones live in bulletOption.NULL's slot, so a player with 3 stones has 13 after
				// this.
				gameManager.bulletCounts[(int)GameManager.bulletOption.NULL] += ADD_STONE_COUNT;
				UIGameController.Instance.ShowBulletPlusParticle();
				SoundManager.Instance.PlayEffectSound( SoundManager.EFFECTLIST.ITEM_BULLET, 1f, 1f );
				break;
			case EItem.WHISTLE :
				gameManager.bOnPetSkillMode = true;
				SoundManager.Instance.PlayEffectSound( SoundManager.EFFECTLIST.ITEM_WHISTLE, 1f, 1f );
				SoundManager.Instance.PlayEffectSound( SoundManager.EFFECTLIST.PET_SKILL, 1f, 1f );
				ShowPulse( true );
				break;
			case EItem.POWERUP :
				peegmoController.Instance.bBiggerItemMode = true;
				SoundManager.Instance.PlayEffectSound( SoundManager.EFFECTLIST.ITEM_POWERUP, 1f, 1f );
				break;
			case EItem.RADIO :
				gameManager.bOnRadioMode = true;
				SoundManager.Instance.PlayEffectSound( SoundManager.EFFECTLIST.ITEM_RADIO, 1f, 1f );
				// Only the wolves alive now get StartRadioMode; a wolf spawned during the effect
				// sees only bOnRadioMode.
				foreach( enemyManager wolf in FindObjectsOfType( typeof( enemyManager ) ) )
				{
					wolf.StartRadioMode();
				}
				ShowPulse( false );
				break;
		}

		// WaitForSeconds runs on scaled time, so while Time.timeScale is 0, as under the help
		// panel, the effect lasts longer.
		yield return new WaitForSeconds( itemEffectTime );

		// All three modes are cleared whichever item was given; the stones added by STONE stay.
		gameManager.bOnPetSkillMode = false;
		gameManager.bOnRadioMode = false;
		peegmoController.Instance.bBiggerItemMode = false;
		Destroy( _itemObj );
		bCurrItemExist = false;
	}

	void ShowPulse( bool _bPet )
	{
		GameObject pulse = Instantiate( pulsePrefab, peegmoController.Instance.transform.position, pulsePrefab.transform.rotation ) as GameObject;
		pulse.GetComponent<PulseScript>().bPetPulse = _bPet;
	}
}
