using UnityEngine;

/// <summary>
/// Starts the first scene and switches between the scene roots. The root that is left has its
/// controller told SetActivity(false) and is hidden; the new root is shown and its controller gets
/// SceneLoad, then SetActivity(true) once SetLoadingProgress reaches 1. It also keeps what the
/// scenes hand each other between rounds.
/// </summary>
public class UIController : MonoBehaviour
{
	public enum EUIScene { SKPLogo, Logo, Title, Lobby, Game, GameOver };

	private static UIController _instance;

	public static UIController Instance
	{
		get
		{
			if( _instance == null )
			{
				_instance = FindObjectOfType( typeof( UIController ) ) as UIController;

				if( _instance == null )
				{
					_instance = new GameObject( "UI Controller" ).AddComponent< UIController >();
				}
			}
			return _instance;
		}
	}

	/// <summary>
	/// One root per scene in EUIScene order, each holding its scene controller.
	/// </summary>
	public GameObject[] m_sceneRoots;
	public GameObject m_panelPos;
	public GameObject m_panelHelpPrefab;
	public GameObject m_panelLoadingPrefab;
	public UILabel m_loadingProgressLabel;

	public bool m_isGuest;
	public bool m_isInvokeTstore;
	public int m_prevBestScore;
	public int m_prevLevel;
	public int m_prevExp;
	public string MY_VERSION = NativeExtention.version;
	public float m_prevTimeScale = 1f;
	public string imageId;
	public UIButton m_sendSlingshotButton;
	public string m_MDN;

	private GameObject m_curSceneRoot;
	private bool m_isLoading;
	private GameObject m_loadingPanel;

	/// <summary>
	/// Level progress in per cent, kept between runs like DataManager's values.
	/// </summary>
	public int CharacterLevelPercent
	{
		get {return PlayerPrefs.GetInt("CharacterLevelPercent");}
		set {PlayerPrefs.SetInt("CharacterLevelPercent", value);}
	}

	void Awake()
	{
		m_prevExp = CharacterLevelPercent;
	}

	void Start()
	{
		SwitchScene( EUIScene.SKPLogo );
	}

	public static void SwitchScene( EUIScene scene )
	{
		Instance.ChangeScene( scene );
	}

	public static void SetLoadingProgress( float progress )
	{
		Instance.ShowLoadingProgress( progress );
	}

	void ChangeScene( EUIScene scene )
	{
		if( m_curSceneRoot != null )
		{
			m_curSceneRoot.SendMessage( "SetActivity", false );
			NGUITools.SetActive( m_curSceneRoot, false );
		}

		m_curSceneRoot = m_sceneRoots[(int)scene];
		m_isLoading = true;
		NGUITools.SetActive( m_curSceneRoot, true );
		m_curSceneRoot.SendMessage( "SceneLoad" );
	}

	void ShowLoadingProgress( float progress )
	{
		m_loadingProgressLabel.text = progress < 1f ? ( (int)( progress * 100f ) ).ToString() + " %" : string.Empty;

		if( progress >= 1f && m_isLoading )
		{
			m_isLoading = false;
			m_curSceneRoot.SendMessage( "SetActivity", true );
		}
	}

	/// <summary>
	/// Opens the help pager and stops the game until UIHelp restores m_prevTimeScale.
	/// </summary>
	public void CreateHelpPanel()
	{
		NGUITools.AddChild( m_panelPos, m_panelHelpPrefab );
		m_prevTimeScale = Time.timeScale;
		Time.timeScale = 0f;
		GameManager.Instance.bPopup = true;
	}

	public void CreateLoadingPanel( bool _state )
	{
		if( _state )
		{
			if( m_loadingPanel == null )
			{
				m_loadingPanel = NGUITools.AddChild( m_panelPos, m_panelLoadingPrefab );
			}
		}
		else if( m_loadingPanel != null )
		{
			Destroy( m_loadingPanel );
			m_loadingPanel = null;
		}
	}
}
