/*
 * Stats panel that fills its labels once, on Start, from DataManager, shows a 320x50 banner ad
 * while enabled and hides it when disabled. Closing destroys the panel object.
 */
using UnityEngine;

public class UIStatsInfo : MonoBehaviour
{
	public UIEventListener m_closeButtonEL;
	public UILabel levelLabel;
	public UILabel gameCountLabel;
	public UILabel bestScoreLabel;
	public UILabel bestComboLabel;
	public UILabel bestWolfLabel;
	public UILabel bestSheepLabel;
	

	private static	UIUserInfo	m_uiUserInfo;
	/// <summary>
	/// Finds the scene's UIUserInfo or creates one on a new "Panel User Info" object, caching it in
	/// m_uiUserInfo.
	/// </summary>
	public static UIUserInfo Instance
	{
		get
		{
			if( m_uiUserInfo == null )
			{
				m_uiUserInfo = FindObjectOfType( typeof( UIUserInfo ) ) as UIUserInfo;
				
				if( m_uiUserInfo == null )
				{
					m_uiUserInfo = new GameObject( "Panel User Info" ).AddComponent< UIUserInfo >();
				}
			}
			
			return m_uiUserInfo;
		}
	}

	void OnEnable()
	{
		AdlibPlugin.ShowBanner(AdlibPlugin.BannerSize.Banner_320x50, false, false, 0);
	}

	void OnDisable()
	{
		AdlibPlugin.HideBanner();
	}

	void Start ()
	{
		m_closeButtonEL.onClick = OnClickCloseButton;

		levelLabel.text = DataManager.Instance.gameLevel.Value.ToString();
		// Values under 1000 use plain ToString; the "#,###" pattern, which adds group separators
		// (12345 becomes "12,345" in an English culture), would give an empty string for 0.
		if(DataManager.Instance.GameCount < 1000)
			gameCountLabel.text = DataManager.Instance.GameCount.ToString();
		else
			gameCountLabel.text = string.Format("{0:#,###}",DataManager.Instance.GameCount);
		if(DataManager.Instance.bestScore.Value < 1000)
			bestScoreLabel.text = DataManager.Instance.bestScore.Value.ToString();
		else
			bestScoreLabel.text = string.Format("{0:#,###}",DataManager.Instance.bestScore.Value);
		if(DataManager.Instance.BestCombo < 1000)
			bestComboLabel.text = DataManager.Instance.BestCombo.ToString();
		else
			bestComboLabel.text = string.Format("{0:#,###}",DataManager.Instance.BestCombo);
		if(DataManager.Instance.mostWolfKill.Value < 1000)
			bestWolfLabel.text = DataManager.Instance.mostWolfKill.Value.ToString();
		else
			bestWolfLabel.text = string.Format("{0:#,###}",DataManager.Instance.mostWolfKill.Value);
		if(DataManager.Instance.rescueSheeps.Value < 1000)
			bestSheepLabel.text = DataManager.Instance.rescueSheeps.Value.ToString();
		else
			bestSheepLabel.text =	string.Format("{0:#,###}",DataManager.Instance.rescueSheeps.Value);

	}
	

	void Update ()
	{

	}

	void OnClickCloseButton( GameObject go )
	{
		Destroy(gameObject);
	}
}
