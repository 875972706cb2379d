/*
 * Runs the pre-round selection screen, where the player picks a stone type and up to two booster
 * skills and can upgrade the chosen stone. Click handlers (ChooseBoost1–4, ChooseSlot,
 * OnBulletUpgradeButtonClick) change the two choose-slot checkboxes, the GameManager item slots
 * and the per-booster free-credit reservations in bUseFreeBooster. After each change, CostCheck
 * recomputes the booster cost and the coin display, and Update also calls it every frame.
 * SetActivity is the refresh to call when the screen opens: it updates the level pips, the model
 * held by m_gili and the count labels, then InitChooseMenu fills prices and free-credit labels.
 * Reservations lower the stored free-credit counts only when CalculateFreeBooster runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class UIShopController : MonoBehaviour 
{
	/// <summary>
	/// Cached instance behind the lazy Instance getter, filled on first access.
	/// </summary>
	static private UIShopController m_uiShopController     = null	;
	
	static public UIShopController Instance
	{
		get
		{
			// Lookup order is the cached reference, then any component already in the scene, then
			// a new GameObject with a fresh component. A component created that way has none of
			// the inspector references set.
			if( m_uiShopController == null )
			{
				m_uiShopController = FindObjectOfType( typeof( UIShopController ) ) as UIShopController;
				if( m_uiShopController == null)
				{
					GameObject UIShopControllerObject       = new GameObject( "UI Choose Controller" );
					m_uiShopController = UIShopControllerObject.AddComponent<UIShopController>();
				}
			}

			return m_uiShopController;
		}
	}
	
	public GameObject m_gili;
	/// <summary>
	/// Static, so every instance shares it. ChooseSlot decrements it, and the unselect branches of
	/// ChooseBoost and ChooseBoost1–4 run only while it is below 2.
	/// </summary>
	public static int mChooseCheckCount;

    //상점상태
	public UICheckbox[] m_Stones;
	/// <summary>
	/// Booster toggles in the fixed order shot, dog, pierce, bomb. Index i lines up with
	/// m_choosePrices[i], bUseFreeBooster[i] and CheckChooseBoosts(i + 1). Each needs a "Coin"
	/// child with a UILabel.
	/// </summary>
	public UICheckboxTowSelect[] m_ChooseBoosts;
	public GameObject m_spriteStones;
	/// <summary>
	/// Each choose slot needs a UICheckbox whose checkSprite name records which booster it holds.
	/// The first slot feeds GameManager.itemSlot2 and the second feeds itemSlot3.
	/// </summary>
	public GameObject chooseSlot1;
	public GameObject chooseSlot2;

	/// <summary>
	/// InitChooseMenu fills this with each stone's level-0 price, writing indices 0–5, so it needs
	/// at least six entries.
	/// </summary>
	public int[] m_stonePrices;
	/// <summary>
	/// Booster prices in toggle order. InitChooseMenu reads GetSkillPrice indices 1, 3, 0, 2 into
	/// entries 0–3, so skill index and toggle index differ. Needs at least four entries.
	/// </summary>
	public int[] m_choosePrices;
	/// <summary>
	/// SetActivity writes GetBulletCounts(i) into the UILabel of element i.
	/// </summary>
	public GameObject[] m_bulletCounts;

	/// <summary>
	/// Parallel to m_bulletSpriteScales: CostCheck applies entry i of both to the stone sprites
	/// when stone i is checked.
	/// </summary>
	private readonly string[] m_bulletSpriteNames =
	{
		"bullet_1",
		"bullet_2",
		"bullet_3",
		"egg",
		"fruit",
		"spanner"
	};

	private Vector3[] m_bulletSpriteScales =
	{
		new Vector3( 93f, 84f, 1f ),		//bullet1
		new Vector3( 92f, 103f, 1f ),		//bullet2
		new Vector3( 89f, 101f, 1f ),		//bullet3
		new Vector3( 73f, 92f, 1f ),		//egg
		new Vector3( 102f, 95f, 1f ),		//fruit
		new Vector3( 107f, 104f, 1f )		//tool
	};

	//사용한 부스터 리스트 - 0 : 넉백 1 : 도그 2 : 관통 3 : 폭탄	
	private bool[] bUseFreeBooster = new bool[4];
	
	//슬롯에 넣은 부스터 이름
	private readonly string chooseBoost1 = "skill_shot";
	/// <summary>
	/// These strings double as sprite names. A slot's checkSprite.spriteName is compared with them
	/// to tell which booster the slot holds, so they must match the atlas names.
	/// </summary>
	private readonly string chooseBoost2 = "skill_dog";
	private readonly string chooseBoost3 = "skill_pen";
	private readonly string chooseBoost4 = "skill_bomb";

	//부스터 이미지
	private Vector3 chooseBoostScale1 = new Vector3( 109f, 123f, 1f );
	private Vector3 chooseBoostScale2 = new Vector3( 106f, 115f, 1f );
	private Vector3 chooseBoostScale3 = new Vector3( 128f, 118f, 1f );
	private Vector3 chooseBoostScale4 = new Vector3( 98f, 124f, 1f );
	/// <summary>
	/// Scratch value for ChooseBoost, taken from the clicked toggle's sprite name. It keeps its
	/// previous value when no name matches.
	/// </summary>
	private string chooseBoostName = string.Empty;

	//돌 모델링
	private string bulletModelPath = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/bullet";
	/// <summary>
	/// PlayerPrefs keys, one per stone index; a stored 1 marks that stone as unlocked.
	/// </summary>
	private string[] m_bulletUnlockNames =
	{
		"Unlog_Bulle1",
		"Unlog_Bulle2",
		"Unlog_Bulle3",
		"Unlog_Bulle4",		//egg
		"Unlog_Bulle5",		//fruit
		"Unlog_Bulle6"		//tool
	};

	public string GetBulletUnlockName(int idx)
	{
		// Valid for idx 0–5; any other index throws IndexOutOfRangeException.
		return m_bulletUnlockNames[idx];
	}
	public GameObject m_slot1Count;
	public GameObject m_slot2Count;
    public UILabel m_coinLabel; // Coin value
	public UILabel m_woolLabel;
	/// <summary>
	/// m_nextCostPrice is the running sum while CostCheck loops over the boosters; the finished
	/// total is then copied into m_curCostPrice.
	/// </summary>
	public float m_curCostPrice; //구매해야할금액
	public float m_nextCostPrice; //계산용금액
	

	//돌 업그레이드.
	public GameObject[] m_bulletUpgrades;
	/// <summary>
	/// The price sprite and label show the cost of the next stone level; SetBulletUpgrade hides
	/// both at level 5.
	/// </summary>
	public GameObject m_bulletUpgradePriceSprite;
	public UILabel m_bulletUpgradePriceLabel;
	/// <summary>
	/// One particle anchor per level. UpgradeClickDelegate spawns at index newLevel - 1, so five
	/// anchors are needed, matching the five pips in m_bulletUpgrades.
	/// </summary>
	public GameObject[] m_bulletUpgradeParticlePos;
	public GameObject m_bulletUpgradeParticle;
	public UISprite m_bulletUpgradeSprite;
	public UIEventListener m_bulletUpgradeButtonEL;

	//======================================================
	//PLAYERPREF
	public int  GetBulletUnLockData(int idx)
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so a stone reads as locked until
		// SetBulltUnLockData stores 1.
		return PlayerPrefs.GetInt(GetBulletUnlockName(idx));
	}
	
	public void  SetBulltUnLockData(int idx)
	{
		PlayerPrefs.SetInt(GetBulletUnlockName(idx),1);
	}
	//======================================================
	
	public string GetBulletSpriteName(int idx)
	{
		return m_bulletSpriteNames[ idx ];
	}
	
	public Vector3 GetBulletSpriteScale(int idx)
	{
		return m_bulletSpriteScales[ idx ];
	}
	
	void Start()
	{
		// Stone 0 is marked unlocked on every start, so the first stone never needs buying.
		SetBulltUnLockData(0);

		// The upgrade button opens either a confirm popup or a coin-shortage popup; see
		// OnBulletUpgradeButtonClick.
		m_bulletUpgradeButtonEL.onClick = OnBulletUpgradeButtonClick;
	}

	void Update()
	{
		// Calling CostCheck every frame keeps the coin label, CurEquipPrice and the lobby mini
		// slot current when money or free credits change elsewhere.
		CostCheck();
		int bulletCount = 0;
		// The first slot's label shows the stored count for the booster in itemSlot2. SHOT, DOG,
		// PIERCE and BOMB map to count indices 0–3, and NULL shows 0.
		switch( GameManager.Instance.itemSlot2 )
		{
			case GameManager.bulletOption.SHOT	:	bulletCount = DataManager.Instance.GetBulletCounts( 0 );
													break;
			case GameManager.bulletOption.DOG	:	bulletCount = DataManager.Instance.GetBulletCounts( 1 );
													break;
			case GameManager.bulletOption.PIERCE	:	bulletCount = DataManager.Instance.GetBulletCounts( 2 );
													break;
			case GameManager.bulletOption.BOMB	:	bulletCount = DataManager.Instance.GetBulletCounts( 3 );
													break;
			case GameManager.bulletOption.NULL		:	bulletCount = 0;
													break;
		}
		if( m_slot1Count != null )
		{
			m_slot1Count.GetComponent<UILabel>().text = bulletCount.ToString( );
		}
		// Same mapping for itemSlot3 and the second slot's label. bulletCount keeps the first
		// switch's value if itemSlot3 matches no case.
		switch( GameManager.Instance.itemSlot3 )
		{
			case GameManager.bulletOption.SHOT	:	bulletCount = DataManager.Instance.GetBulletCounts( 0 );
													break;
			case GameManager.bulletOption.DOG	:	bulletCount = DataManager.Instance.GetBulletCounts( 1 );
													break;
			case GameManager.bulletOption.PIERCE	:	bulletCount = DataManager.Instance.GetBulletCounts( 2 );
													break;
			case GameManager.bulletOption.BOMB	:	bulletCount = DataManager.Instance.GetBulletCounts( 3 );
													break;
			case GameManager.bulletOption.NULL		:	bulletCount = 0;
													break;
		}
		if( m_slot2Count != null )
		{
			m_slot2Count.GetComponent<UILabel>().text = bulletCount.ToString( );
		}
		// Unlocked stones lose their price, lock icon and "Sprite" child. PlayerPrefs is queried
		// for each stone on every frame.
		for( int i = 0; i < m_Stones.Length; i ++ )
		{
			if(GetBulletUnLockData(i)==1)
			{
				NGUITools.SetActive( m_Stones[i].gameObject.transform.FindChild("Coin").gameObject, false );
				NGUITools.SetActive( m_Stones[i].gameObject.transform.FindChild("Lock").gameObject, false );
				NGUITools.SetActive( m_Stones[i].gameObject.transform.FindChild("Sprite").gameObject, false );
			}
		}


	}
	public void SetActivity()
	{
        // Pips 0 through level-1 are shown. For example, level 3 turns on pips 0, 1 and 2 and
        // hides 3 and 4. SetBulletModel repeats this through SetBulletUpgrade.
        int weapLevel = DataManager.Instance.GetWeaponLevel( (int)GameManager.Instance.itemSlot1 );
		for( int i = 0; i < 5; i ++ )
		{
			if( i < weapLevel )
			{
				NGUITools.SetActive( m_bulletUpgrades[i], true );
			}
			else
			{
				NGUITools.SetActive( m_bulletUpgrades[i], false );
			}
		}

		// Loops the "Select" clip on the character that holds the stone model.
		m_gili.animation.wrapMode = WrapMode.Loop;
		m_gili.animation.Play( "Select" );
		SetBulletModel();
		
		for( int i = 0; i < m_bulletCounts.Length; i++ )
		{
			m_bulletCounts[i].GetComponent<UILabel>().text = DataManager.Instance.GetBulletCounts( i ).ToString();
		}
		// itemSlot1 cast to int is used as the stone index, so the equipped stone's toggle starts
		// checked.
		m_Stones[(int)GameManager.Instance.itemSlot1].isChecked = true;
 		// Runs last so the prices and free labels reflect the slots as they now stand.
 		InitChooseMenu();
	}

	public void SceneLoad()
	{
    }

	public void SetBulletModel()
	{
		// The path must exist under m_gili, or FindChild returns null and the .transform access
		// throws. The holder needs at least six children, one per stone model.
		Transform bulletTransform = m_gili.transform.FindChild( bulletModelPath ).transform;
		int maxCount = 0;
		int randomIdx = 0;

		CostCheck();
		// Each grade activates one of the six holder children and hides the rest: BULLET3→0,
		// EGG→1, FRUIT→2, BULLET2→3, BULLET1→4, TOOL→5. This child order differs from the stone
		// index order.
		switch( GameManager.Instance.itemSlot1 )
		{
			case GameManager.bulletGrade.BULLET1 :	for( int i = 0; i < 6; i++ )
													{
														if( i == 4 )
														{
															bulletTransform.GetChild( i ).gameObject.SetActive( true );
														}
														else
														{
															bulletTransform.GetChild( i ).gameObject.SetActive( false );
														}
													}
													break;
			case GameManager.bulletGrade.BULLET2 :	for( int i = 0; i < 6; i++ )
													{
														if( i == 3 )
														{
															bulletTransform.GetChild( i ).gameObject.SetActive( true );
														}
														else
														{
															bulletTransform.GetChild( i ).gameObject.SetActive( false );
														}
													}
													break;
			case GameManager.bulletGrade.BULLET3 :	for( int i = 0; i < 6; i++ )
													{
														if( i == 0 )
														{
															bulletTransform.GetChild( i ).gameObject.SetActive( true );
														}
														else
														{
 															bulletTransform.GetChild( i ).gameObject.SetActive( false );
														}
													}
													break;
			case GameManager.bulletGrade.FRUIT	:	for( int i = 0; i < 6; i++ )
													{
														if( i == 2 )
														{
															bulletTransform.GetChild( i ).gameObject.SetActive( true );
														}
														else
														{
															bulletTransform.GetChild( i ).gameObject.SetActive( false );
														}
													}
													// The fruit holder contains variants, and one is
													// shown at random. Random.Range with int bounds
													// excludes the maximum, so 4 children give indices
													// 0–3. With no children the loop does nothing.
													maxCount = bulletTransform.GetChild( 2 ).childCount;
													randomIdx = Random.Range( 0, maxCount );
													for( int i = 0; i < maxCount; i++ )
													{
														if( i == randomIdx )
														{
															bulletTransform.GetChild( 2 ).GetChild( i ).gameObject.SetActive( true );
														}
														else
														{
															bulletTransform.GetChild( 2 ).GetChild( i ).gameObject.SetActive( false );
														}
													}
													break;
			case GameManager.bulletGrade.TOOL	:	for( int i = 0; i < 6; i++ )
													{
														if( i == 5 )
														{
															bulletTransform.GetChild( i ).gameObject.SetActive( true );
														}
														else
														{
															bulletTransform.GetChild( i ).gameObject.SetActive( false );
														}
													}
													// The tool holder picks a random variant the same
													// way as the fruit holder.
													maxCount = bulletTransform.GetChild( 5 ).childCount;
													randomIdx = Random.Range( 0, maxCount );
													for( int i = 0; i < maxCount; i++ )
													{
														if( i == randomIdx )
														{
															bulletTransform.GetChild( 5 ).GetChild( i ).gameObject.SetActive( true );
														}
														else
														{
															bulletTransform.GetChild( 5 ).GetChild( i ).gameObject.SetActive( false );
														}
													}
													break;
			case GameManager.bulletGrade.EGG	:	for( int i = 0; i < 6; i++ )
													{
														if( i == 1 )
														{
															bulletTransform.GetChild( i ).gameObject.SetActive( true );
														}
														else
														{
															bulletTransform.GetChild( i ).gameObject.SetActive( false );
														}
													}
													break;
		}

		// Refreshes the pips and the next-level price for the stone now equipped.
		SetBulletUpgrade();
	}

	public void InitChooseMenu()
	{
		if( m_stonePrices != null )
		{
			// Level-0 price of each of the six weapons; these are shown on the stones' Coin
			// labels.
			m_stonePrices[0] = DataManager.Instance.GetWeaponPrices( 0, 0 );
			m_stonePrices[1] = DataManager.Instance.GetWeaponPrices( 1, 0 );
			m_stonePrices[2] = DataManager.Instance.GetWeaponPrices( 2, 0 );
			m_stonePrices[3] = DataManager.Instance.GetWeaponPrices( 3, 0 );
			m_stonePrices[4] = DataManager.Instance.GetWeaponPrices( 4, 0 );
			m_stonePrices[5] = DataManager.Instance.GetWeaponPrices( 5, 0 );
		}
		if( m_choosePrices != null )
		{
			m_choosePrices[0] = DataManager.Instance.GetSkillPrice(1); //넉백	
			m_choosePrices[1] = DataManager.Instance.GetSkillPrice(3); //도그
			m_choosePrices[2] = DataManager.Instance.GetSkillPrice(0); //관통
			m_choosePrices[3] = DataManager.Instance.GetSkillPrice(2); //폭탄
		}
		if( m_Stones != null )
		{
			// Needs m_stonePrices to have at least as many entries as m_Stones.
			for( int i = 0; i < m_Stones.Length; i++ )
			{
				m_Stones[i].transform.FindChild( "Coin" ).GetComponent<UILabel>().text = m_stonePrices[i].ToString();
			}
		}
		if( m_ChooseBoosts != null )
		{
			// The step flags only carry true into CheckChooseBoosts.
			bool bStep1 = false;
			bool bStep2 = false;
			// This pattern repeats for each booster. With free credits, a slot already holding the
			// booster keeps its reservation, and CheckChooseBoosts shows count-1; otherwise the
			// label reads "Free N". Without credits the label shows the price. Example:
			// m_curDogCount is 2 and slot two holds skill_dog, giving "Free 1" and
			// bUseFreeBooster[1] = true.
			int tempFreeCount = DataManager.Instance.m_curMultiCount.Value;

			if( tempFreeCount > 0 )
			{
				// && binds tighter than ||, so this reads as (slot one checked and holding
				// skill_shot) or (slot two checked and holding skill_shot).
				if( (chooseSlot1.GetComponent<UICheckbox>().isChecked) && (chooseSlot1.GetComponent<UICheckbox>().checkSprite.spriteName.Equals( chooseBoost1 )) ||
					(chooseSlot2.GetComponent<UICheckbox>().isChecked) && (chooseSlot2.GetComponent<UICheckbox>().checkSprite.spriteName.Equals( chooseBoost1 )) )
				{		
					bStep1 = true;
					CheckChooseBoosts( 1, bStep1 );
				}
				else
				{
					m_ChooseBoosts[0].transform.FindChild( "Coin" ).GetComponent<UILabel>().text = "Free" +" "+ tempFreeCount.ToString();
				}
			}
			else
			{
				m_ChooseBoosts[0].transform.FindChild( "Coin" ).GetComponent<UILabel>().text = m_choosePrices[ 0 ].ToString();
			}
			tempFreeCount = DataManager.Instance.m_curDogCount.Value;
			if( tempFreeCount > 0 )
			{
				if( (chooseSlot1.GetComponent<UICheckbox>().isChecked) && (chooseSlot1.GetComponent<UICheckbox>().checkSprite.spriteName.Equals( chooseBoost2 )) ||
					(chooseSlot2.GetComponent<UICheckbox>().isChecked) && (chooseSlot2.GetComponent<UICheckbox>().checkSprite.spriteName.Equals( chooseBoost2 )) )
				{		
					bStep2 = true;
					CheckChooseBoosts( 2, bStep2 );
				}
				else
				{
					m_ChooseBoosts[1].transform.FindChild( "Coin" ).GetComponent<UILabel>().text = "Free" +" "+ tempFreeCount.ToString();
				}
			}
			else
			{
				m_ChooseBoosts[1].transform.FindChild( "Coin" ).GetComponent<UILabel>().text = m_choosePrices[ 1 ].ToString();
			}
			tempFreeCount = DataManager.Instance.m_curPierceCount.Value;
			if( tempFreeCount > 0 )
			{
				if( (chooseSlot1.GetComponent<UICheckbox>().isChecked) && (chooseSlot1.GetComponent<UICheckbox>().checkSprite.spriteName.Equals( chooseBoost3 )) ||
					(chooseSlot2.GetComponent<UICheckbox>().isChecked) && (chooseSlot2.GetComponent<UICheckbox>().checkSprite.spriteName.Equals( chooseBoost3 )) )
				{		
					bStep1 = true;
					CheckChooseBoosts( 3, bStep1 );
				}
				else
				{
					m_ChooseBoosts[2].transform.FindChild( "Coin" ).GetComponent<UILabel>().text = "Free" +" "+ tempFreeCount.ToString();
				}
			}
			else
			{
				m_ChooseBoosts[2].transform.FindChild( "Coin" ).GetComponent<UILabel>().text = m_choosePrices[ 2 ].ToString();
			}
			tempFreeCount = DataManager.Instance.m_curBombCount.Value;
			if( tempFreeCount > 0 )
			{
				if( (chooseSlot1.GetComponent<UICheckbox>().isChecked) && (chooseSlot1.GetComponent<UICheckbox>().checkSprite.spriteName.Equals( chooseBoost4 )) ||
					(chooseSlot2.GetComponent<UICheckbox>().isChecked) && (chooseSlot2.GetComponent<UICheckbox>().checkSprite.spriteName.Equals( chooseBoost4 )) )
				{		
					bStep1 = true;
					CheckChooseBoosts( 4, bStep1 );
				}
				else
				{
					m_ChooseBoosts[3].transform.FindChild( "Coin" ).GetComponent<UILabel>().text = "Free" +" "+ tempFreeCount.ToString();
				}
			}
			else
			{
				m_ChooseBoosts[3].transform.FindChild( "Coin" ).GetComponent<UILabel>().text = m_choosePrices[ 3 ].ToString();
			}
		}
		
		// Recomputes the cost now that reservations and labels are settled.
		CostCheck();
	}

	private void CheckChooseBoosts( int _boost, bool _check )
	{
		// A reserve shows one fewer credit and marks the booster for CalculateFreeBooster; a
		// release shows the full count and clears the mark. The label is written only for a result
		// of 0 or more. For example, count 0 with a reserve gives -1, and the label keeps its old
		// text.
		int tempHaveFreeCount = 0;
		switch( _boost )
		{
			case 1 :	if( _check )
						{
							tempHaveFreeCount = DataManager.Instance.m_curMultiCount.Value - 1;
                            bUseFreeBooster[ 0 ] = true;
						}
						else
						{
							tempHaveFreeCount = DataManager.Instance.m_curMultiCount.Value;
							bUseFreeBooster[ 0 ] = false;
						}
						if( tempHaveFreeCount >= 0 )
						{
							m_ChooseBoosts[_boost-1].transform.FindChild( "Coin" ).GetComponent<UILabel>().text = "Free" +" "+ tempHaveFreeCount.ToString();
						}
						break;
			case 2 :	if( _check )
						{
							tempHaveFreeCount = DataManager.Instance.m_curDogCount.Value - 1;
                            bUseFreeBooster[ 1 ] = true;
						}
						else
						{
							tempHaveFreeCount = DataManager.Instance.m_curDogCount.Value;
                            bUseFreeBooster[ 1 ] = false;
                        }
						if( tempHaveFreeCount >= 0 )
						{
							m_ChooseBoosts[_boost-1].transform.FindChild( "Coin" ).GetComponent<UILabel>().text = "Free" +" "+ tempHaveFreeCount.ToString();
						}
						break;
			case 3 :	if( _check )
						{
							tempHaveFreeCount = DataManager.Instance.m_curPierceCount.Value - 1;
                            bUseFreeBooster[ 2 ] = true;
						}
						else
						{
							tempHaveFreeCount = DataManager.Instance.m_curPierceCount.Value;
                            bUseFreeBooster[ 2 ] = false;
                        }
						if( tempHaveFreeCount >= 0 )
						{
							m_ChooseBoosts[_boost-1].transform.FindChild( "Coin" ).GetComponent<UILabel>().text = "Free" +" "+ tempHaveFreeCount.ToString();
						}
						break;
			case 4 :	if( _check )
						{
							tempHaveFreeCount = DataManager.Instance.m_curBombCount.Value - 1;
                            bUseFreeBooster[ 3 ] = true;
						}
						else
						{
							tempHaveFreeCount = DataManager.Instance.m_curBombCount.Value;
                            bUseFreeBooster[ 3 ] = false;
                        }
						if( tempHaveFreeCount >= 0 )
						{
							m_ChooseBoosts[_boost-1].transform.FindChild( "Coin" ).GetComponent<UILabel>().text = "Free" +" "+ tempHaveFreeCount.ToString();
						}
						break;
		}
	}

    /// <summary>
    /// Spends one stored free credit for each booster marked as reserved, once per round start.
    /// The reservations are then cleared; InitChooseMenu makes them again while credits are left.
    /// </summary>
    public void CalculateFreeBooster()
    {
        if(bUseFreeBooster[0])
        {
            DataManager.Instance.m_curMultiCount.Value -= 1;
        }
        if (bUseFreeBooster[1])
        {
            DataManager.Instance.m_curDogCount.Value -= 1;
        }
        if (bUseFreeBooster[2])
        {
            DataManager.Instance.m_curPierceCount.Value -= 1;
        }
        if (bUseFreeBooster[3])
        {
            DataManager.Instance.m_curBombCount.Value -= 1;
        }
        // A fresh array clears every reservation, so a second call spends nothing until boosters
        // are reserved again.
        bUseFreeBooster = new bool[4];
    }

	private IEnumerator GameSoundPlay()
	{
		// As an IEnumerator this runs only through StartCoroutine. After a 0.5 second wait it
		// starts the three BGM tracks in order.
		yield return new WaitForSeconds( 0.5f );
		SoundManager.Instance.PlayBGM( SoundManager.BGMLIST.INTRO, false, true, 1.0f );
		SoundManager.Instance.PlayBGM( SoundManager.BGMLIST.INGAME, true, true, 1.0f );
		SoundManager.Instance.PlayBGM( SoundManager.BGMLIST.HOWLING, true, false, 1.0f );
	}

	private void BackButtonActivity()
	{
		// Stores the current booster cost, truncated to int, before returning to the lobby.
		DataManager.Instance.CurEquipPrice = (int)m_curCostPrice;
		UIController.SwitchScene( UIController.EUIScene.Lobby );
		GameManager.Instance.currState = GameManager.gameState.MENU;
	}
    
	private void ChooseStone0()
	{
		print( "ChooseStone1" );
		// Equips the first stone and records it as prevWeapon, then unchecks every stone toggle
		// before refreshing the model and cost.
		GameManager.Instance.itemSlot1 = GameManager.bulletGrade.BULLET1;
		
		DataManager.Instance.prevWeapon = (int)GameManager.Instance.itemSlot1;
		
		foreach( UICheckbox settingCheckBox in m_Stones )
		{
			settingCheckBox.GetComponent<UICheckbox>().isChecked = false;
		}
		SetBulletModel();
		CostCheck();
	}
   
    private void ChooseBoost(GameObject go)
	{
		// Resolves which booster the clicked toggle represents from its sprite name. Unlike
		// ChooseBoost1–4, this handler does not touch GameManager slots, free credits or sprite
		// scales.
		if( go.GetComponent<UICheckboxTowSelect>().checkSprite.spriteName == chooseBoost1 )
		{
			chooseBoostName = chooseBoost1;
		}
		else if( go.GetComponent<UICheckboxTowSelect>().checkSprite.spriteName == chooseBoost2 )
		{
			chooseBoostName = chooseBoost2;
		}
		else if( go.GetComponent<UICheckboxTowSelect>().checkSprite.spriteName == chooseBoost3 )
		{
			chooseBoostName = chooseBoost3;
		}
		else if( go.GetComponent<UICheckboxTowSelect>().checkSprite.spriteName == chooseBoost4 )
		{
			chooseBoostName = chooseBoost4;
		}
		if( go.GetComponent<UICheckboxTowSelect>().isChecked )
		{
			// A selected booster goes into the first empty slot. With both slots filled it is not
			// placed anywhere.
			if( chooseSlot1.GetComponent<UICheckbox>().isChecked == false )
			{
				print( go.GetComponent<UICheckboxTowSelect>().checkSprite.spriteName.ToString() );
				chooseSlot1.GetComponent<UICheckbox>().isChecked = true;
				chooseSlot1.GetComponent<UICheckbox>().checkSprite.spriteName = chooseBoostName;
			}
			else if( chooseSlot2.GetComponent<UICheckbox>().isChecked == false )
			{
				chooseSlot2.GetComponent<UICheckbox>().isChecked = true;
				chooseSlot2.GetComponent<UICheckbox>().checkSprite.spriteName = chooseBoostName;
			}
		}
		else
		{
			if( mChooseCheckCount < 2 )
			{
				// On unselect, the slot holding this booster is emptied, slot one being checked
				// first.
				if( chooseSlot1.GetComponent<UICheckbox>().isChecked && chooseSlot1.GetComponent<UICheckbox>().checkSprite.spriteName == chooseBoostName )
				{
					chooseSlot1.GetComponent<UICheckbox>().isChecked = false;
				}
				else if( chooseSlot2.GetComponent<UICheckbox>().isChecked && chooseSlot2.GetComponent<UICheckbox>().checkSprite.spriteName == chooseBoostName )
				{
					chooseSlot2.GetComponent<UICheckbox>().isChecked = false;
				}
			}
			
		}
		CostCheck();
        
	}	
    private void ChooseBoost1(GameObject go)
    {
        // ChooseBoost1–4 share this shape. On select, the first empty slot gets the booster's
        // sprite and scale, the first slot sets itemSlot2 and the second sets itemSlot3, and a
        // free credit is reserved if any remain. With both slots filled nothing changes.
        if (go.GetComponent<UICheckboxTowSelect>().isChecked)
        {
            if (chooseSlot1.GetComponent<UICheckbox>().isChecked == false)
            {
                if (DataManager.Instance.m_curMultiCount.Value > 0)
                {
                    CheckChooseBoosts(1, true);
                }
                print("Slot1 ChooseBoost1");
                GameManager.Instance.itemSlot2 = GameManager.bulletOption.SHOT;
                chooseSlot1.GetComponent<UICheckbox>().isChecked = true;
                chooseSlot1.GetComponent<UICheckbox>().checkSprite.spriteName = chooseBoost1;
                chooseSlot1.GetComponent<UICheckbox>().checkSprite.transform.localScale = chooseBoostScale1;
            }
            else if (chooseSlot2.GetComponent<UICheckbox>().isChecked == false)
            {
                if (DataManager.Instance.m_curMultiCount.Value > 0)
                {
                    CheckChooseBoosts(1, true);
                }
                print("Slot2 ChooseBoost1");
                GameManager.Instance.itemSlot3 = GameManager.bulletOption.SHOT;
                chooseSlot2.GetComponent<UICheckbox>().isChecked = true;
                chooseSlot2.GetComponent<UICheckbox>().checkSprite.spriteName = chooseBoost1;
                chooseSlot2.GetComponent<UICheckbox>().checkSprite.transform.localScale = chooseBoostScale1;
            }
        }
        else
        {
            // On unselect, the slot holding the shot booster is emptied, its reservation released
            // and the matching GameManager slot set to NULL.
            if (mChooseCheckCount < 2)
            {
                if (chooseSlot1.GetComponent<UICheckbox>().isChecked && chooseSlot1.GetComponent<UICheckbox>().checkSprite.spriteName == chooseBoost1)
                {
                    if (DataManager.Instance.m_curMultiCount.Value > 0)
                    {
                        CheckChooseBoosts(1, false);
                    }
                    chooseSlot1.GetComponent<UICheckbox>().isChecked = false;
                    GameManager.Instance.itemSlot2 = GameManager.bulletOption.NULL;
                }
                else if (chooseSlot2.GetComponent<UICheckbox>().isChecked && chooseSlot2.GetComponent<UICheckbox>().checkSprite.spriteName == chooseBoost1)
                {
                    if (DataManager.Instance.m_curMultiCount.Value > 0)
                    {
                        CheckChooseBoosts(1, false);
                    }
                    chooseSlot2.GetComponent<UICheckbox>().isChecked = false;
                    GameManager.Instance.itemSlot3 = GameManager.bulletOption.NULL;
                }
            }

        }
        CostCheck();
    
    }
   private void ChooseBoost2(GameObject go)
    {
        // Same flow as ChooseBoost1 for the dog booster: credit counter m_curDogCount, reservation
        // index 1, option DOG.
        if (go.GetComponent<UICheckboxTowSelect>().isChecked)
        {
            if (chooseSlot1.GetComponent<UICheckbox>().isChecked == false)
            {
                if (DataManager.Instance.m_curDogCount.Value > 0)
                {
                    CheckChooseBoosts(2, true);
                }
                print("Slot1 ChooseBoost2");
                chooseSlot1.GetComponent<UICheckbox>().isChecked = true;
                chooseSlot1.GetComponent<UICheckbox>().checkSprite.spriteName = chooseBoost2;
                chooseSlot1.GetComponent<UICheckbox>().checkSprite.transform.localScale = chooseBoostScale2;
				GameManager.Instance.itemSlot2 = GameManager.bulletOption.DOG;
            }
            else if (chooseSlot2.GetComponent<UICheckbox>().isChecked == false)
            {
                if (DataManager.Instance.m_curDogCount.Value > 0)
                {
                    CheckChooseBoosts(2, true);
                }
                print("Slot2 ChooseBoost2");
                chooseSlot2.GetComponent<UICheckbox>().isChecked = true;
                chooseSlot2.GetComponent<UICheckbox>().checkSprite.spriteName = chooseBoost2;
                chooseSlot2.GetComponent<UICheckbox>().checkSprite.transform.localScale = chooseBoostScale2;
                GameManager.Instance.itemSlot3 = GameManager.bulletOption.DOG;
            }
        }
        else
        {
            if (mChooseCheckCount < 2)
            {
                if (chooseSlot1.GetComponent<UICheckbox>().isChecked && chooseSlot1.GetComponent<UICheckbox>().checkSprite.spriteName == chooseBoost2)
                {
                    if (DataManager.Instance.m_curDogCount.Value > 0)
                    {
                        CheckChooseBoosts(2, false);
                    }
                    chooseSlot1.GetComponent<UICheckbox>().isChecked = false;
                    GameManager.Instance.itemSlot2 = GameManager.bulletOption.NULL;
                }
                else if (chooseSlot2.GetComponent<UICheckbox>().isChecked && chooseSlot2.GetComponent<UICheckbox>().checkSprite.spriteName == chooseBoost2)
                {
                    if (DataManager.Instance.m_curDogCount.Value > 0)
                    {
                        CheckChooseBoosts(2, false);
                    }
                    chooseSlot2.GetComponent<UICheckbox>().isChecked = false;
                    GameManager.Instance.itemSlot3 = GameManager.bulletOption.NULL;
                }
            }

        }
        CostCheck();
       
    }
  
    private void ChooseBoost3(GameObject go)
    {
        // Same flow as ChooseBoost1 for the pierce booster: credit counter m_curPierceCount,
        // reservation index 2, option PIERCE.
        if (go.GetComponent<UICheckboxTowSelect>().isChecked)
        {
            if (chooseSlot1.GetComponent<UICheckbox>().isChecked == false)
            {
                if (DataManager.Instance.m_curPierceCount.Value > 0)
                {
                    CheckChooseBoosts(3, true);
                }
                print("Slot1 ChooseBoost3");
                chooseSlot1.GetComponent<UICheckbox>().isChecked = true;
                chooseSlot1.GetComponent<UICheckbox>().checkSprite.spriteName = chooseBoost3;
                chooseSlot1.GetComponent<UICheckbox>().checkSprite.transform.localScale = chooseBoostScale3;
                GameManager.Instance.itemSlot2 = GameManager.bulletOption.PIERCE;
            }
            else if (chooseSlot2.GetComponent<UICheckbox>().isChecked == false)
            {
                if (DataManager.Instance.m_curPierceCount.Value > 0)
                {
                    CheckChooseBoosts(3, true);
                }
                print("Slot2 ChooseBoost3");
                chooseSlot2.GetComponent<UICheckbox>().isChecked = true;
                chooseSlot2.GetComponent<UICheckbox>().checkSprite.spriteName = chooseBoost3;
                chooseSlot2.GetComponent<UICheckbox>().checkSprite.transform.localScale = chooseBoostScale3;
                GameManager.Instance.itemSlot3 = GameManager.bulletOption.PIERCE;
            }
        }
        else
        {
            if (mChooseCheckCount < 2)
            {
                if (chooseSlot1.GetComponent<UICheckbox>().isChecked && chooseSlot1.GetComponent<UICheckbox>().checkSprite.spriteName == chooseBoost3)
                {
                    if (DataManager.Instance.m_curPierceCount.Value > 0)
                    {
                        CheckChooseBoosts(3, false);
                    }
                    chooseSlot1.GetComponent<UICheckbox>().isChecked = false;
                    GameManager.Instance.itemSlot2 = GameManager.bulletOption.NULL;
                }
                else if (chooseSlot2.GetComponent<UICheckbox>().isChecked && chooseSlot2.GetComponent<UICheckbox>().checkSprite.spriteName == chooseBoost3)
                {
                    if (DataManager.Instance.m_curPierceCount.Value > 0)
                    {
                        CheckChooseBoosts(3, false);
                    }
                    chooseSlot2.GetComponent<UICheckbox>().isChecked = false;
                    GameManager.Instance.itemSlot3 = GameManager.bulletOption.NULL;
                }
            }

        }
        CostCheck();
      
    }

    private void ChooseBoost4(GameObject go)
    {
        // Same flow as ChooseBoost1 for the bomb booster: credit counter m_curBombCount,
        // reservation index 3, option BOMB.
        if (go.GetComponent<UICheckboxTowSelect>().isChecked)
        {
            if (chooseSlot1.GetComponent<UICheckbox>().isChecked == false)
            {
                if (DataManager.Instance.m_curBombCount.Value > 0)
                {
                    CheckChooseBoosts(4, true);
                }
                print("Slot1 ChooseBoost4");
                chooseSlot1.GetComponent<UICheckbox>().isChecked = true;
                chooseSlot1.GetComponent<UICheckbox>().checkSprite.spriteName = chooseBoost4;
                chooseSlot1.GetComponent<UICheckbox>().checkSprite.transform.localScale = chooseBoostScale4;
                GameManager.Instance.itemSlot2 = GameManager.bulletOption.BOMB;
            }
                
                else if (chooseSlot2.GetComponent<UICheckbox>().isChecked == false)
                {
                    if (DataManager.Instance.m_curBombCount.Value > 0)
                    {
                        CheckChooseBoosts(4, true);
                    }
                    print("Slot2 ChooseBoost4");
                    chooseSlot2.GetComponent<UICheckbox>().isChecked = true;
                    chooseSlot2.GetComponent<UICheckbox>().checkSprite.spriteName = chooseBoost4;
                    chooseSlot2.GetComponent<UICheckbox>().checkSprite.transform.localScale = chooseBoostScale4;
                    GameManager.Instance.itemSlot3 = GameManager.bulletOption.BOMB;
                }
            }
            else
            {
                if (mChooseCheckCount < 2)
                {
                    if (chooseSlot1.GetComponent<UICheckbox>().isChecked && chooseSlot1.GetComponent<UICheckbox>().checkSprite.spriteName == chooseBoost4)
                    {
                        if (DataManager.Instance.m_curBombCount.Value > 0)
                        {
                            CheckChooseBoosts(4, false);
                        }
                        chooseSlot1.GetComponent<UICheckbox>().isChecked = false;
						GameManager.Instance.itemSlot2 = GameManager.bulletOption.NULL;
                    }
                    else if (chooseSlot2.GetComponent<UICheckbox>().isChecked && chooseSlot2.GetComponent<UICheckbox>().checkSprite.spriteName == chooseBoost4)
                    {
                        if (DataManager.Instance.m_curBombCount.Value > 0)
                        {
                            CheckChooseBoosts(4, false);
                        }
                        chooseSlot2.GetComponent<UICheckbox>().isChecked = false;
                        GameManager.Instance.itemSlot3 = GameManager.bulletOption.NULL;
                    }
                }

            }
            CostCheck();
         
        }
    
	private void ChooseSlot( GameObject go )
	{
		// When the slot reads unchecked, the booster it held is worked out from its sprite. That
		// booster's toggle is unchecked and any free-credit reservation released.
		if( go.GetComponent<UICheckbox>().isChecked == false )
		{
			if( go.GetComponent<UICheckbox>().checkSprite.spriteName == chooseBoost1 )
			{
				go.GetComponent<UICheckbox>().isChecked = false;
				m_ChooseBoosts[0].GetComponent<UICheckboxTowSelect>().isChecked = false;
				if( DataManager.Instance.m_curMultiCount.Value > 0 )
				{
                    CheckChooseBoosts(1, false);
				}
			}
			else if( go.GetComponent<UICheckbox>().checkSprite.spriteName == chooseBoost2 )
			{
				go.GetComponent<UICheckbox>().isChecked = false;
                m_ChooseBoosts[1].GetComponent<UICheckboxTowSelect>().isChecked = false;
                if (DataManager.Instance.m_curDogCount.Value > 0)
				{
                    CheckChooseBoosts(2, false);
				}
			}
			else if( go.GetComponent<UICheckbox>().checkSprite.spriteName == chooseBoost3 )
			{
				go.GetComponent<UICheckbox>().isChecked = false;
                m_ChooseBoosts[2].GetComponent<UICheckboxTowSelect>().isChecked = false;
                if (DataManager.Instance.m_curPierceCount.Value > 0)
				{
                    CheckChooseBoosts(3, false);
				}
			}
			else if( go.GetComponent<UICheckbox>().checkSprite.spriteName == chooseBoost4 )
			{
				go.GetComponent<UICheckbox>().isChecked = false;
                m_ChooseBoosts[3].GetComponent<UICheckboxTowSelect>().isChecked = false;
                if (DataManager.Instance.m_curBombCount.Value > 0)
				{
                    CheckChooseBoosts(4, false);
				}
			}
			// Decrements the shared counter on every unchecked slot click, even if the sprite
			// matched no booster.
			mChooseCheckCount--;
			print(mChooseCheckCount.ToString() );
		}
		else
		{
			// A slot that reads checked is forced back to unchecked, so clicking a slot never
			// fills it.
			go.GetComponent<UICheckbox>().isChecked = false;
		}
		CostCheck();
		// The slot is identified by its GameObject name, so "Choose Slot1" and "Choose Slot2" must
		// stay as they are. The clear happens after CostCheck has already run.
		if( go.name == "Choose Slot1"  )
		{
			GameManager.Instance.itemSlot2 = GameManager.bulletOption.NULL;
		}
		else if( go.name == "Choose Slot2"  )
		{
			GameManager.Instance.itemSlot3 = GameManager.bulletOption.NULL;
		}
	}
	
	private void CostCheck()
	{

		
		// The stone loop only updates the stone sprites; the cost counts only checked boosters
		// that have no free credits. Example: dog checked with m_curDogCount 0 and price 300, bomb
		// checked with 2 bomb credits, gives a cost of 300.
		m_nextCostPrice  = 0;
		if( m_Stones != null )
		{
			for( int i = 0; i < m_Stones.Length; ++i )
			{
				if( m_Stones[i].GetComponent<UICheckbox>().isChecked )
				{
					m_spriteStones.GetComponent<UISprite>().spriteName = m_bulletSpriteNames[i];
					m_spriteStones.GetComponent<UISprite>().transform.localScale = m_bulletSpriteScales[i];
					
					m_bulletUpgradeSprite.spriteName = m_bulletSpriteNames[i];
					m_bulletUpgradeSprite.transform.localScale = m_bulletSpriteScales[i];
				}
			}
		}
		if( m_ChooseBoosts != null )
		{
			for( int i = 0; i < m_ChooseBoosts.Length; ++i )
			{
				if( m_ChooseBoosts[i].GetComponent<UICheckboxTowSelect>().isChecked )
				{
					if( i == 0 )
					{
						if( DataManager.Instance.m_curMultiCount.Value <= 0 )
						{
							m_nextCostPrice += m_choosePrices[i];
						}
					}
					else if( i == 1 )
					{
						if( DataManager.Instance.m_curDogCount.Value <= 0 )
						{
                            m_nextCostPrice += m_choosePrices[i];
						}
					}
					else if( i == 2 )
					{
						if( DataManager.Instance.m_curPierceCount.Value <= 0 )
						{
                            m_nextCostPrice += m_choosePrices[i];
						}
					}
					else if( i == 3 )
					{
						if( DataManager.Instance.m_curBombCount.Value <= 0 )
						{
                            m_nextCostPrice += m_choosePrices[i];
						}
					}
				}
			}
		}
        m_curCostPrice = m_nextCostPrice;
        
        if (m_coinLabel != null)
        {
            // With money 500 and cost 300, the label shows "200" in yellow. With money 200, it
            // shows "- 100" in red.
            if (m_curCostPrice > DataManager.Instance.myMoney.Value)
            {
                m_coinLabel.text = "- " + (m_curCostPrice - DataManager.Instance.myMoney.Value).ToString();
                    m_coinLabel.color = Color.red;
            }
            else
            {

                m_coinLabel.text = (DataManager.Instance.myMoney.Value - m_curCostPrice).ToString();
                m_coinLabel.color = Color.yellow;
            }
        }

		if( m_woolLabel != null )
		{
			m_woolLabel.text = DataManager.Instance.myWool.Value.ToString();
		}
  
        // The float cost is truncated to int for DataManager.
        DataManager.Instance.CurEquipPrice = (int)m_curCostPrice;

        // Runs on every CostCheck, which includes every frame through Update.
        UILobbyController.Instance.SetMiniSlot();
	}
			
	
	private void OnBulletUpgradeButtonClick( GameObject go )
	{
		// itemSlot1 is the weapon index. The upgrade is offered only below level 5 and costs the
		// price of level+1.
		int bulletIdx = (int)GameManager.Instance.itemSlot1;
		int curWeapLevel = DataManager.Instance.GetWeaponLevel( bulletIdx );
		if( curWeapLevel < 5 )
		{
			int upgradePrice = DataManager.Instance.GetWeaponPrices( bulletIdx, curWeapLevel + 1 );
			// A value of 0 or less means the balance covers the price. For example, price 800 with
			// money 1000 gives -200, which opens the confirm popup.
			int diffPrice = upgradePrice - DataManager.Instance.myMoney.Value;

			if( diffPrice <= 0 )
			{
				// The popup prefab is loaded from Resources and parented under the scene object
				// named "Popup Pos".
				GameObject popup = NGUITools.AddChild( GameObject.Find ( "Popup Pos" ), Resources.Load( "_UI/Prefeb/Panel Popup" ) as GameObject );
				popup.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("UpgradeBullet");
				popup.GetComponent<UIPopup>().submitLabel.text = Localization.instance.Get("Upgrade");
				popup.GetComponent<UIPopup>().SetClickDelegate( UpgradeClickDelegate );
			}
			else
			{
				// Shortage popup; its OK path goes to GetPAClickDelegate.
				GameObject popup = NGUITools.AddChild( GameObject.Find ( "Popup Pos" ), Resources.Load( "_UI/Prefeb/Panel Popup" ) as GameObject );
				popup.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("Coin")+" "+Localization.instance.Get("ShortageMove");
				popup.GetComponent<UIPopup>().submitLabel.text = Localization.instance.Get("Ok");
				popup.GetComponent<UIPopup>().SetClickDelegate( GetPAClickDelegate );
			}
		}
	}
  private void UpgradeClickDelegate(UIPopupState state)
    {
        // The button sound plays whatever the popup state.
        SoundManager.Instance.PlayEffectSound(SoundManager.EFFECTLIST.BUTTON,1.0f,1.0f);
    if (state == UIPopupState.POPUP_OK)
    {
        int weaponType = 0;
        int weapLv = 0;
        // Maps the equipped grade to weapon index 0–5 for DataManager.
        switch(GameManager.Instance.itemSlot1)
        {
            case GameManager.bulletGrade.BULLET1 :
                weaponType = 0;
                break;
            case GameManager.bulletGrade.BULLET2 :
                weaponType = 1;
                break;
            case GameManager.bulletGrade.BULLET3 :
                weaponType = 2;
                break;
            case GameManager.bulletGrade.EGG :
                weaponType = 3;
                break;
            case GameManager.bulletGrade.FRUIT :
                weaponType = 4;
                break;
            case GameManager.bulletGrade.TOOL :
                weaponType = 5;
                break;
        }
        // Checks the level cap again; funds are not checked here but rely on the check made when
        // the popup opened.
        if (DataManager.Instance.GetWeaponLevel(weaponType) < 5)
        {
            DataManager.Instance.LevelUpWeapon(weaponType);
            // weapLv is now the new level, 1–5, so the particle goes under anchor weapLv - 1.
            // Going from level 2 to 3, for example, uses anchor 2.
            weapLv = DataManager.Instance.GetWeaponLevel( weaponType );

                // ngui스타 파티클.
            NGUITools.AddChild(m_bulletUpgradeParticlePos[weapLv - 1], m_bulletUpgradeParticle);

            SetBulletUpgrade();
            // Deducts the new level's price, the same figure the price label showed before the
            // upgrade. SetBulletUpgrade has already switched that label to the following level.
            DataManager.Instance.myMoney.Value -= DataManager.Instance.GetWeaponPrices(weaponType, weapLv);

            }

        // The upgrade sound plays on any OK, including when the weapon was already at level 5.
        SoundManager.Instance.PlayEffectSound(SoundManager.EFFECTLIST.UPGRADE,  1.0f, 1.0f);

        }
    }
    private void GetPAClickDelegate( UIPopupState state )
    {
        SoundManager.Instance.PlayEffectSound( SoundManager.EFFECTLIST.BUTTON,  1.0f, 1.0f );
        if( state == UIPopupState.POPUP_OK )
        {
			// OK opens the lobby's coin purchase panel.
			UILobbyController.Instance.ShowCoinInAppPanel();
}

        }

	private void BulletUpgrad()
	{
 
	}

	private void SetBulletUpgrade()
	{
		// itemSlot1 cast to int is taken as the weapon index here, while UpgradeClickDelegate maps
		// it with a switch.
		int weaponType = (int)GameManager.Instance.itemSlot1;
		int weapLevel = DataManager.Instance.GetWeaponLevel( weaponType );

		for( int i = 0; i < 5; i++ )
		{
			if( i < weapLevel )
			{
				NGUITools.SetActive( m_bulletUpgrades[i], true );
			}
			else
			{
				NGUITools.SetActive( m_bulletUpgrades[i], false );
			}
		}

		// Below level 5, the price of the next level is shown; at level 5 the price sprite and
		// label are hidden.
		if(weapLevel<5)
		{
			m_bulletUpgradePriceSprite.SetActive( true );
			m_bulletUpgradePriceLabel.enabled = true;
		
			m_bulletUpgradePriceLabel.text = DataManager.Instance.GetWeaponPrices( weaponType, weapLevel + 1 ).ToString();
		}
		else
		{
			m_bulletUpgradePriceSprite.SetActive( false );
			m_bulletUpgradePriceLabel.enabled = false;
		}
	}
}
