using UnityEngine;

/// <summary>
/// Runs a round: starts it from the lobby's loadout when bStartGame is set, spawns the wolves, the
/// fox and the dog, watches the sheep, and settles the records at GameOver. The spawn and level
/// numbers are inspector data.
/// </summary>
public class GameManager : MonoBehaviour {
	#region Singleton

	private static GameManager _instance;

	public static GameManager Instance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType(typeof(GameManager)) as GameManager;

				if(_instance == null)
					_instance = new GameObject("gameManager").AddComponent<GameManager>();
			}

			return _instance;
		}
	}

	public void OnApplicationQuit() {
		_instance = null;
	}
	#endregion

	public enum gameState { MENU, GAME, PAUSE, GAMEOVER };

	/// <summary>
	/// Also the index of bulletCounts; NULL (also named SHOOT) is the plain stone.
	/// </summary>
	public enum bulletOption { NULL = 0, SHOOT = NULL, SHOT, PIERCE, BOMB, DOG };

	/// <summary>
	/// The index of the stone lists and of the weapon levels.
	/// </summary>
	public enum bulletGrade { BULLET1, BULLET2, BULLET3, EGG, FRUIT, TOOL };

	public const int START_STONE_COUNT = 20;
	const int SWAT_START_WAVE = 5;
	const int SWAT_EVERY = 5;

	// 로비에서 고른 장비: 돌, 부스터 슬롯 1, 2
	public bulletGrade itemSlot1;
	public bulletOption itemSlot2;
	public bulletOption itemSlot3;

	public gameState currState;
	public bulletOption currBulletOption;
	public bulletOption prevBulletOption;
	public bulletGrade currBulletGrade;
	public int[] bulletCounts = new int[5];
	public int currLevel;
	public float currExp;
	public int coinInPlay;
	public ProtectType p_saveSheep = new ProtectType();
	public ProtectType p_hitWolfNum = new ProtectType();
	public int currSWATNum;

	public bool bStartGame;
	public bool bPopup;
	public bool bReroad;
	public bool bDogSpecial;
	public bool bDogsLive;
	public bool bFoxLive;
	public bool bFoxRegen;
	public bool bOnPetSkillMode;
	public bool bOnRadioMode;
	public bool bHelgiStop;
	public bool bQuitSheepAddPopup;
	public bool bRespwanGili;
	public bool bRespwanSheepWolf;
	public bool bRespwanBoss;

	public Transform heliRespwan;
	public Transform heliStop;
	public Transform heliDestroy;

	public GameObject[] wolfPrefabs;		// enemyKind 0 classic, 1 gili, 2 sheep, 3 boss, 4 SWAT
	public Transform[] spawnPoints;
	public TargetPosScript[] targets;		// the houses
	public Transform[] sheepHomes;			// one per house, in the order of targets
	public GameObject[] sheepPrefabs;		// one per house
	public GameObject foxPrefab;
	public Transform foxSpawn;
	public float foxSpeed;
	public GameObject dogPrefab;
	public Transform dogSpawn;
	public float dogSpeed;
	public GameObject sheepAddPopupPrefab;
	public GameObject sheepAddPopupPos;

	public float enemyGenTime;				// the interval on wave 1
	public float enemyGenTimeStep;			// taken off for each wave after the first
	public float enemyGenTimeMin;
	public float wolfLevelRate;				// health bonus of each wave after the first
	public float swatHeight;				// how far above its house a SWAT waits
	public float expPerScore;				// level per cent earned by each point

	private GameObject[] m_sheeps = new GameObject[0];
	private GameObject m_sheepAddPopup;
	private float m_enemyGenInterval;
	private float m_enemyGenTimer;
	private int m_regularWolfCount;
	private int m_lastSpecialSecond;

	void Update () {
		if(bStartGame)
		{
			StartRound();
		}

		if(currState != gameState.GAME)
		{
			return;
		}

		m_enemyGenTimer += Time.deltaTime;
		if(m_enemyGenTimer >= m_enemyGenInterval)
		{
			m_enemyGenTimer = 0f;
			m_regularWolfCount++;
			if(currLevel >= SWAT_START_WAVE && m_regularWolfCount % SWAT_EVERY == 0)
				SpawnWolf(4);
			else
				SpawnWolf(0);
		}

		// TimerScript raises a flag for the whole second, so one wolf is sent for each second.
		if(bRespwanGili || bRespwanSheepWolf || bRespwanBoss)
		{
			int kind = bRespwanGili ? 1 : (bRespwanSheepWolf ? 2 : 3);
			bRespwanGili = false;
			bRespwanSheepWolf = false;
			bRespwanBoss = false;
			if(TimerScript.Instance.roundedRestSeconds != m_lastSpecialSecond)
			{
				m_lastSpecialSecond = TimerScript.Instance.roundedRestSeconds;
				SpawnWolf(kind);
			}
		}

		if(bFoxRegen)
		{
			bFoxRegen = false;
			bFoxLive = true;
			GameObject fox = Instantiate(foxPrefab, foxSpawn.position, foxSpawn.rotation) as GameObject;
			fox.rigidbody.velocity = foxSpawn.rotation * Vector3.forward * foxSpeed;
		}

		if(bDogSpecial)
		{
			bDogSpecial = false;
			bDogsLive = true;
			bulletCounts[(int)bulletOption.DOG]--;
			GameObject dog = Instantiate(dogPrefab, dogSpawn.position, dogSpawn.rotation) as GameObject;
			dog.rigidbody.velocity = Vector3.forward * dogSpeed;
		}

		// 양을 모두 잃으면 양 추가 팝업
		if(m_sheepAddPopup == null && HomeSheepIndex() < 0)
		{
			bPopup = true;
			m_sheepAddPopup = NGUITools.AddChild(sheepAddPopupPos, sheepAddPopupPrefab);
		}
	}

	/// <summary>
	/// Sets up the round from the lobby's loadout: 20 stones and each chosen booster's count.
	/// </summary>
	void StartRound()
	{
		bStartGame = false;
		bPopup = false;
		bDogSpecial = false;
		bDogsLive = false;
		bFoxLive = false;
		bFoxRegen = false;
		bOnPetSkillMode = false;
		bOnRadioMode = false;
		bHelgiStop = false;
		bQuitSheepAddPopup = false;
		bRespwanGili = false;
		bRespwanSheepWolf = false;
		bRespwanBoss = false;

		currState = gameState.GAME;
		currLevel = 1;
		coinInPlay = 0;
		currSWATNum = 0;
		p_saveSheep.Value = 0;
		p_hitWolfNum.Value = 0;
		ScoreManager.Instance.ResetScore();

		currBulletGrade = itemSlot1;
		currBulletOption = bulletOption.NULL;
		prevBulletOption = bulletOption.NULL;
		bulletCounts = new int[5];
		bulletCounts[(int)bulletOption.NULL] = START_STONE_COUNT;
		SetBoosterCount(itemSlot2);
		SetBoosterCount(itemSlot3);

		currExp = UIController.Instance.CharacterLevelPercent;

		foreach(GameObject sheep in m_sheeps)
		{
			if(sheep != null)
				Destroy(sheep);
		}
		m_sheeps = new GameObject[sheepPrefabs.Length];
		for(int i = 0; i < sheepPrefabs.Length; i++)
		{
			m_sheeps[i] = Instantiate(sheepPrefabs[i], sheepHomes[i].position, sheepPrefabs[i].transform.rotation) as GameObject;
			m_sheeps[i].transform.parent = sheepHomes[i];
		}

		m_enemyGenTimer = 0f;
		m_regularWolfCount = 0;
		m_lastSpecialSecond = -1;
		TimerScript.Instance.bStart = true;
		ResetEnemyGenSpeed();
	}

	void SetBoosterCount(bulletOption _slot)
	{
		// DataManager keeps the counts in shop order: SHOT 0, DOG 1, PIERCE 2, BOMB 3.
		switch(_slot)
		{
			case bulletOption.SHOT :	bulletCounts[(int)_slot] = DataManager.Instance.GetBulletCounts(0); break;
			case bulletOption.DOG :		bulletCounts[(int)_slot] = DataManager.Instance.GetBulletCounts(1); break;
			case bulletOption.PIERCE :	bulletCounts[(int)_slot] = DataManager.Instance.GetBulletCounts(2); break;
			case bulletOption.BOMB :	bulletCounts[(int)_slot] = DataManager.Instance.GetBulletCounts(3); break;
		}
	}

	/// <summary>
	/// A random house whose sheep is still there, or -1 when none is.
	/// </summary>
	int HomeSheepIndex()
	{
		int found = -1;
		int count = 0;
		for(int i = 0; i < m_sheeps.Length; i++)
		{
			if(m_sheeps[i] != null)
			{
				count++;
				if(Random.Range(0, count) == 0)
					found = i;
			}
		}
		return found;
	}

	/// <summary>
	/// A SWAT (kind 4) waits above its house; the others start at a spawn point.
	/// </summary>
	void SpawnWolf(int _kind)
	{
		int house = HomeSheepIndex();
		if(house < 0)
			house = Random.Range(0, targets.Length);

		Vector3 pos = spawnPoints[Random.Range(0, spawnPoints.Length)].position;
		if(_kind == 4)
			pos = sheepHomes[house].position + Vector3.up * swatHeight;

		GameObject wolf = Instantiate(wolfPrefabs[_kind], pos, wolfPrefabs[_kind].transform.rotation) as GameObject;
		enemyManager enemy = wolf.GetComponent<enemyManager>();
		enemy.targetNum = targets[house].targetNum;
		enemy.targetPos = targets[house].transform.position;
		enemy.spwanPos = pos;
	}

	/// <summary>
	/// The wolf interval shrinks with the wave, down to enemyGenTimeMin.
	/// </summary>
	public void ResetEnemyGenSpeed()
	{
		m_enemyGenInterval = Mathf.Max(enemyGenTimeMin, enemyGenTime - enemyGenTimeStep * (currLevel - 1));
	}

	/// <summary>
	/// The wolf's health bonus for the current wave: 0 on wave 1, growing with each wave.
	/// </summary>
	public float SetWolfLevel(int _kind)
	{
		return (currLevel - 1) * wolfLevelRate;
	}

	/// <summary>
	/// Called as each bullet ends: a booster with none left sends the HUD back to the stone.
	/// </summary>
	public void SkillCountCheck()
	{
		if(currBulletOption != bulletOption.NULL && bulletCounts[(int)currBulletOption] <= 0)
		{
			UIGameController.Instance.SlotItemZero();
		}
	}

	/// <summary>
	/// Settles the round: records, coins with the level bonus, experience and level, game count,
	/// then the results scene.
	/// </summary>
	public void GameOver()
	{
		currState = gameState.GAMEOVER;

		DataManager data = DataManager.Instance;
		ScoreManager score = ScoreManager.Instance;
		int totalScore = score.GetGameScore() + score.GetBonusScore();

		if(totalScore > data.bestScore.Value)
			data.bestScore.Value = totalScore;
		if(p_hitWolfNum.Value > data.mostWolfKill.Value)
			data.mostWolfKill.Value = p_hitWolfNum.Value;
		if(p_saveSheep.Value > data.rescueSheeps.Value)
			data.rescueSheeps.Value = p_saveSheep.Value;
		if(score.GetBestCombo() > data.BestCombo)
			data.BestCombo = score.GetBestCombo();

		// The level bonus coins are as many as the level at the round's start.
		data.myMoney.Value += coinInPlay + UIController.Instance.m_prevLevel;

		currExp += totalScore * expPerScore;
		while(currExp >= 100f)
		{
			currExp -= 100f;
			data.gameLevel.Value++;
		}

		data.GameCount++;

		SoundManager.Instance.PlayBGM(SoundManager.BGMLIST.INGAME, false, false);
		SoundManager.Instance.PlayBGM(SoundManager.BGMLIST.SCORE, true, true);
		UIController.SwitchScene(UIController.EUIScene.GameOver);
	}
}
