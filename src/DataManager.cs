/*
 * Holds the player's saved data: settings and counters as properties read straight from
 * PlayerPrefs, protected values as ProtectTypeSave objects created by name, and shop prices in
 * ProtectType tables. Awake has to run before other scripts read the ProtectTypeSave fields. It
 * makes a random 16-character key on first launch, builds those fields, fills the price tables,
 * and on the first game seeds unlocked weapons, weapon levels and starting stock. Weapon unlock
 * flags and levels are stored as comma-joined strings and parsed again on every read. Access goes
 * through the Instance singleton.
 */
using UnityEngine;

public class DataManager : MonoBehaviour {
	#region Singleton

	private static DataManager _instance;

	/// <summary>
	/// Returns the cached instance, else the first DataManager found in the scene, else a new one
	/// on a fresh GameObject; OnApplicationQuit clears the cache.
	/// </summary>
	public static DataManager Instance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType(typeof(DataManager)) as DataManager;
					
				if(_instance == null)
					_instance = new GameObject("dataManager").AddComponent<DataManager>();
			}

			return _instance;
		}
	}

	public void OnApplicationQuit() {
		_instance = null;
	}
	#endregion

#region changData	
	////// 게임 데이터
	public ProtectTypeSave gameLevel;		// 게임스테이지, 1부터 시작
	public ProtectTypeSave bestScore;		// 최고기록
	public ProtectTypeSave myMoney;			// 보유 코인, 코인은 갯텨로 다 사용 가능
	public ProtectTypeSave myWool;			// 보유 원서, 원석은 해당 원석사는 골드에만 사용가능
	public ProtectTypeSave mostWolfKill;	// 최다 늑대 킬
	public ProtectTypeSave rescueSheeps;	// 구조한 양 수
	public ProtectTypeSave m_numSlingshot;
	public ProtectTypeSave m_curAddSlingshotTime;
	public ProtectTypeSave m_curPierceCount;
	public ProtectTypeSave m_curMultiCount;
	public ProtectTypeSave m_curBombCount;
	public ProtectTypeSave m_curDogCount;
	public ProtectTypeSave m_requestCount;
	
	// 랜덤문자열 생성을 위한 문자 집합
	string words = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
	
	/// <summary>
	/// Starts null; string concatenation treats null as empty, so the first += gives a
	/// one-character string.
	/// </summary>
	string generatedKey;
	
#endregion
#region pricedata
	////// 가격관련 데이터
	// 프로텍션 적용 가격 정보
	ProtectType[,] woolPrice = new ProtectType[2, 4];			/////// 원석 가격 정보(골드 2017년 3월 재원데이터 기준으로 수정됨)
	ProtectType[,] tweakerPrice = new ProtectType[2, 4];		/////// 원석가격 정보
	ProtectType[,] coinPrice = new ProtectType[2, 4];			/////// 코인가격 정보(골드 2017년 3월 재원데이터 기준으로 수정됨)
	ProtectType[] skillPrice = new ProtectType[4];				/////// 스킬 가게 아이템 가격
	ProtectType[] bulletCounts = new ProtectType[4];			/////// 충전 총알 지급 갯수
	
	/// <summary>
	/// Read through GetWeaponPrices. The first column repeats the percentage named in each row's
	/// comment.
	/// </summary>
	int[,] weaponUpgradePrice = new int[6, 6] {				/////// weaponUpgradePrice[unlockRate, upgradeCount]
		{0, 250, 500, 1500, 2500, 5000},						/////// 업그레이드 0%
		{5, 500, 1500, 2500, 5000, 10000},						/////// 업그레이드 5%
		{15, 1000, 2000, 4000, 8000, 16000},					/////// 업그레이드 15%
		{25, 1500, 2500, 5000, 10000, 20000},					/////// 업그레이드 25%
		{35, 2000, 3500, 6000, 12000, 24000},					/////// 업그레이드 35%
		{35, 2000, 3500, 6000, 12000, 24000}					/////// 업그레이드 35%
	};
	
#endregion	
	/// <summary>
	/// Awake calls this on every launch, so these tables are rebuilt from the literals below rather
	/// than loaded from storage.
	/// </summary>
	void InitDataSafe()
	{
		woolPrice[0, 0] = new ProtectType(20);
		woolPrice[0, 1] = new ProtectType(60);
		woolPrice[0, 2] = new ProtectType(140);
		woolPrice[0, 3] = new ProtectType(450);
		woolPrice[1, 0] = new ProtectType(1990);
		woolPrice[1, 1] = new ProtectType(4990);
		woolPrice[1, 2] = new ProtectType(9990);
		woolPrice[1, 3] = new ProtectType(29990);
		tweakerPrice[0, 0] = new ProtectType(5);
		tweakerPrice[0, 1] = new ProtectType(12);
		tweakerPrice[0, 2] = new ProtectType(30);
		tweakerPrice[0, 3] = new ProtectType(99);
		tweakerPrice[1, 0] = new ProtectType(5);
		tweakerPrice[1, 1] = new ProtectType(10);
		tweakerPrice[1, 2] = new ProtectType(20);
		tweakerPrice[1, 3] = new ProtectType(50);
		coinPrice[0, 0] = new ProtectType(5000);
		coinPrice[0, 1] = new ProtectType(30000);
		coinPrice[0, 2] = new ProtectType(70000);
		coinPrice[0, 3] = new ProtectType(240000);
		coinPrice[1, 0] = new ProtectType(10);
		coinPrice[1, 1] = new ProtectType(50);
		coinPrice[1, 2] = new ProtectType(100);
		coinPrice[1, 3] = new ProtectType(270);
		
		skillPrice[0] = new ProtectType(200);			//다리 충전
		skillPrice[1] = new ProtectType(300);			//도끼 충전
		skillPrice[2] = new ProtectType(500);			//폭탄 충전
		skillPrice[3] = new ProtectType(700);			//정자탄 충전

		bulletCounts[0] = new ProtectType(200);			//다리 충전 초기 지급 갯수
		bulletCounts[1] = new ProtectType(10);			//도끼 충전 초기 지급 갯수
		bulletCounts[2] = new ProtectType(300);			//폭탄 충전 초기 지급 갯수
		bulletCounts[3] = new ProtectType(30);			//정자탄 충전 초기 지급 갯수
	}
	
	// 가격 리턴 함수들
	public int GetWoolPrice(int _list, int _idx)		{return woolPrice[_list, _idx].Value;}
	public int GetTweakerPrice(int _list, int _idx)		{return tweakerPrice[_list, _idx].Value;}
	public int GetCoinPrice(int _list, int _idx)		{return coinPrice[_list, _idx].Value;}
	public int GetSkillPrice(int _idx)					{return skillPrice[_idx].Value;}
	public int GetWeaponPrices(int _list, int _idx)		{return weaponUpgradePrice[_list, _idx];}
	public int GetBulletCounts(int _idx)				{return bulletCounts[_idx].Value;}
	
	/// <summary>
	/// Joins the flags as bool text with commas, for example {true, false} becomes "True,False",
	/// and overwrites the saved string.
	/// </summary>
	public void SetUnlockWeaponState(bool[] _data)
	{
		string text = string.Empty;
		for(int i=0;i<_data.Length;i++)
		{
			text += _data[i];
			if(i < (_data.Length-1))
				text += ",";
		}
		
		UnlockWeapon = text;
	}
	
	/// <summary>
	/// Reads the saved list, sets one flag and writes it back; _idx must be within the saved
	/// length, which is six after first-run setup.
	/// </summary>
	public void SetUnlockWeaponState(int _idx)
	{
		string text = string.Empty;
		bool[] data = GetUnlockWeaponState();
		
		data[_idx] = true;
		
		for(int i=0;i<data.Length;i++)
		{
			text += data[i];
			if(i < (data.Length-1))
				text += ",";
		}
		
		UnlockWeapon = text;
	}
	
	/// <summary>
	/// Convert.ToBoolean accepts the "True"/"False" text written above. This relies on Awake's
	/// first-run setup having saved the list, because an empty string will not parse.
	/// </summary>
	public bool[] GetUnlockWeaponState()
	{
		
			string[] arStr = UnlockWeapon.Split(',');
			bool[] unlockWeaponLv = new bool[arStr.Length];
			for(int i=0;i<arStr.Length;i++)
			{	
				unlockWeaponLv[i] = System.Convert.ToBoolean(arStr[i]);
			}
		return unlockWeaponLv;
	}
	
	public bool GetUnlockWeaponState(int _idx)
	{
		string[] arStr = UnlockWeapon.Split(',');
		bool[] unlockWeaponLv = new bool[arStr.Length];
		for(int i=0;i<arStr.Length;i++)
		{	
			unlockWeaponLv[i] = System.Convert.ToBoolean(arStr[i]);
		}
		return unlockWeaponLv[_idx];
	}
	
	/// <summary>
	/// Each get and set goes straight to PlayerPrefs under "unlockWeapon", with no cached copy.
	/// </summary>
	string UnlockWeapon
	{
		get {return PlayerPrefs.GetString("unlockWeapon");}
		set {PlayerPrefs.SetString("unlockWeapon", value);}
	}
	
	public int prevWeapon
	{
		get {return PlayerPrefs.GetInt("prevWeapon");}
		set {PlayerPrefs.SetInt("prevWeapon", value);}
	}
	
	
	/// <summary>
	/// Caps each level at 5. With "5,2,0,0,0,0", index 0 stays the same and is rewritten as it was,
	/// while index 1 gives "5,3,0,0,0,0".
	/// </summary>
	public void LevelUpWeapon(int _weaponIdx)
	{
		int[] weaponLevel = GetWeaponLevel();
		if (weaponLevel[_weaponIdx] < 5){	
			weaponLevel[_weaponIdx]++;
    	}
		
		string text = string.Empty;
		
		for(int i=0;i<weaponLevel.Length;i++)
		{
			text += weaponLevel[i];
			if(i < (weaponLevel.Length-1))
				text += ",";
		}
		
		WeaponLevel = text;
	}
	
	/// <summary>
	/// The array length follows the saved string, which is six entries after first-run setup.
	/// </summary>
	public int[] GetWeaponLevel()
	{	
		string[] arStr = WeaponLevel.Split(',');
		int[] weaponLv = new int[arStr.Length];
		for(int i=0;i<arStr.Length;i++)
		{	
			weaponLv[i] = System.Convert.ToInt32(arStr[i]);
		}
		
		return weaponLv;
	}
	
	public int GetWeaponLevel(int _idx)
	{	
		string[] arStr = WeaponLevel.Split(',');
		int[] weaponLv = new int[arStr.Length];
		for(int i=0;i<arStr.Length;i++)
		{	
			weaponLv[i] = System.Convert.ToInt32(arStr[i]);
		}
		
		return weaponLv[_idx];
	}
	
	string WeaponLevel
	{
		get {return PlayerPrefs.GetString("weaponLevel");}
		set {PlayerPrefs.SetString("weaponLevel", value);}
	}
	
	/// <summary>
	/// Unset PlayerPrefs ints read as 0. IsFirstGame relies on this to detect the first launch.
	/// </summary>
	public int GameCount
	{
		get {return PlayerPrefs.GetInt("gameCount");}
		set {PlayerPrefs.SetInt("gameCount", value);}
	}
	
	public int CurEquipPrice
	{
		get {return PlayerPrefs.GetInt("equipPrice");}
		set {PlayerPrefs.SetInt("equipPrice", value);}
	}
	
	public int BestTime
	{
		get {return PlayerPrefs.GetInt("time");}
		set {PlayerPrefs.SetInt("time", value);}
	}

	public int BestCombo
	{
		get {return PlayerPrefs.GetInt("bestCombo");}
		set {PlayerPrefs.SetInt("bestCombo", value);}
	}
	
	public int MyTweakers
	{
		get {return PlayerPrefs.GetInt("tweaker");}
		set {PlayerPrefs.SetInt("tweaker", value);}
	}
	
	public int CurrSlingshotLevel
	{
		get {return PlayerPrefs.GetInt("slingshot");}
		set {PlayerPrefs.SetInt("slingshot", value);}
	}
	
	public int IsFirstGame
	{
		get {return PlayerPrefs.GetInt("IsFirstGame");}
		set {PlayerPrefs.SetInt("IsFirstGame", value);}
	}
	
	public int IsGameReview
	{
		get {return PlayerPrefs.GetInt("IsGameReview");}
		set {PlayerPrefs.SetInt("IsGameReview", value);}
	}
	
	public int swBGM
	{
		get {return PlayerPrefs.GetInt("swBGM");}
		set {PlayerPrefs.SetInt("swBGM", value);}
	}
	
	public int swEffSound
	{
		get {return PlayerPrefs.GetInt("swEffSound");}
		set {PlayerPrefs.SetInt("swEffSound", value);}
	}

	/// <summary>
	/// Order matters here: the key is saved before any ProtectTypeSave is built, and the
	/// ProtectTypeSave fields exist before the first-run defaults below assign to them.
	/// </summary>
	void Awake ()
	{
		if(IsFirstGame==0)
		{
			swBGM = 1;
			swEffSound = 1;
		}
		
		// Reset to 0 on every launch.
		CurEquipPrice = 0;
		
		// 보안 key값이 없으면 생성
		if(ProtectTypeSaveKey == null || ProtectTypeSaveKey == string.Empty)
		{
			System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider();
			byte[] randomByte = new byte[1];
			// Builds 16 characters, drawing one random byte for each.
			for(int i = 0 ; i < 16 ; i++)
			{
				do
				{
					rng.GetBytes(randomByte);
				} while(randomByte[0] >= 248);
				generatedKey += words[randomByte[0] % 62];
			}

			
			ProtectTypeSaveKey = generatedKey;	
		}
		
		// ProtectTypeSave의 타입별 데이터 생성
		gameLevel = new ProtectTypeSave("gameLevel");					//게임 레벨
		bestScore = new ProtectTypeSave("bestScore");					//최고 점수
		myMoney = new ProtectTypeSave("money");							//보유 돈
		myWool = new ProtectTypeSave("wool");							//보유 원석
		mostWolfKill = new ProtectTypeSave("wolfKill");					//최다 킬
		rescueSheeps = new ProtectTypeSave("rescueSheep");				//구조한 양
		m_numSlingshot = new ProtectTypeSave("NumSlingshot");			//발사된 양
		m_curAddSlingshotTime = new ProtectTypeSave("NumCurAddSlingshotTime");	// 총 기록 시간
		m_curPierceCount = new ProtectTypeSave("pierceCount");					// 정자탄 충전 남은자루
		m_curMultiCount = new ProtectTypeSave("multiCount");					// 낚시대 충전 남은자루
		m_curBombCount = new ProtectTypeSave("bombCount");						// 폭탄 충전 남은자루
		m_curDogCount = new ProtectTypeSave("dogCount");						// 도끼 충전 남은자루
		m_requestCount = new ProtectTypeSave("RequestCount");					// 양털 수집 요청 수
		
		InitDataSafe();
		
		if(IsFirstGame==0)
		{
			bool[] data = {true, false, false, false, false, false};	
			
			SetUnlockWeaponState(data);
			
			WeaponLevel = "0,0,0,0,0,0";
			
			gameLevel.Value = 1;
			// Adds to whatever is already saved instead of setting it, and reads
			// SlingshotManager.Instance, so that singleton must be reachable during this Awake.
			m_numSlingshot.Value += SlingshotManager.Instance.MAX_NUM_SLINGSHOT;
			myMoney.Value = 1000;
			m_curPierceCount.Value = 2;
			m_curMultiCount.Value = 2;
			m_curBombCount.Value = 2;
			m_curDogCount.Value = 2;
		
			
			// Set last, so later launches skip this whole first-run block.
			IsFirstGame=1;
		}	
	}
	
	void Start () {
	
	}
	
	/// <summary>
	/// Saved in PlayerPrefs under "ProtectTypeSaveKey"; if PlayerPrefs are cleared, Awake makes a
	/// new key.
	/// </summary>
	public string ProtectTypeSaveKey
	{
		get {return PlayerPrefs.GetString("ProtectTypeSaveKey");}
		set {PlayerPrefs.SetString("ProtectTypeSaveKey", value);}
	}
}
