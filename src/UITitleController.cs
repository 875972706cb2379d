/*
 * Title screen controller. Start marks the player as a guest, and each fixed step shows the
 * localized "TapToPlay" text while the guest or store flag is set. SetActivity(true) shows the
 * Korean or English title, starts the intro music and resets the delay timer. StartLobby does
 * nothing until 0.7 s have built up on that timer; then it switches to the lobby, sets the MENU
 * state and turns the intro music down to 0.6.
 */
using UnityEngine;

public class UITitleController : MonoBehaviour {
	public UILabel m_tapToPlayLabel;

	[SerializeField] private GameObject _objectTitleKo;
	[SerializeField] private GameObject _objectTitleEn;

	float m_delayTime;

	private static UITitleController _instance;
	
	public static UITitleController Instance
	{
		get
		{
			if( _instance == null )
			{
				_instance = FindObjectOfType( typeof( UITitleController ) ) as UITitleController;
				
				if( _instance == null )
				{
					_instance = new GameObject( "UI Title Controller" ).AddComponent< UITitleController >();
				}
			}
			return _instance;
		}
	}
	
	void Start () 
	{
        UIController.Instance.m_isGuest = true;
	}
	
	void Update () 
	{

	}

	void FixedUpdate()
	{
		// Time.deltaTime inside FixedUpdate returns the fixed timestep, so this counts fixed-step
		// time since SetActivity last reset it.
		m_delayTime += Time.deltaTime;

		if ( UIController.Instance.m_isInvokeTstore || UIController.Instance.m_isGuest )
		{
			m_tapToPlayLabel.text = Localization.instance.Get( "TapToPlay" );
		}
		else
		{
			m_tapToPlayLabel.text = string.Empty;
		}
	}

	public void SetActivity( bool _state )
    {
		if( _state )
		{
			// Any language other than "Korea", exact match, gets the English title.
			if( Localization.instance.currentLanguage == "Korea" )
			{
				_objectTitleKo.SetActive( true );
				_objectTitleEn.SetActive( false );
			}
			else
			{
				_objectTitleKo.SetActive( false );
				_objectTitleEn.SetActive( true );
			}
			SoundManager.Instance.PlayBGM( SoundManager.BGMLIST.INTRO, true, true, 1.0f );

			m_delayTime = 0f;
		}
    }
	
	public void SceneLoad()
	{
		//로딩 처리를 빼고 바로 로비로 이동 시킨다.
		UIController.SetLoadingProgress( 1f );
	}

	
    void StartLobby()
    {
		// Taps that arrive too soon after the title appears are ignored.
		if ( m_delayTime < 0.7f ) { return; }
		
		if ( UIController.Instance.m_isInvokeTstore || UIController.Instance.m_isGuest )
		{
			UIController.SwitchScene( UIController.EUIScene.Lobby );
			
			GameManager.Instance.currState = GameManager.gameState.MENU;
			SoundManager.Instance.SetBGMVolume( SoundManager.BGMLIST.INTRO, 0.6f, 1f );

			if( !UIController.Instance.m_isGuest )
			{
				string leaderboardId = ScoreManager.Instance.GetGameScore().ToString();
			}
		}
	}
	
	void ShowGameCenter()
	{
		print("ShowGameCenter");
	}

	// GUI
	void OnInvokeTstoreButtonClick( GameObject go )
	{
	}
	
	void OnGuestPlayButtonClick( GameObject go )
	{
	}
}
