/*
 * Builds one ranking row from a RankList entry and its index. Initalize fills the picture, name,
 * score, rank badge and row background, then sets up the slingshot send button. Layout depends on
 * whether the row is the player's own (isMine "Y") and on UILobbyController's friend/total flag.
 * Clicking the button either toggles the player's own messageYN or hands the row's MDN and button
 * to UIController.
 */
using UnityEngine;

public class UIRank : MonoBehaviour 
{
    public UISprite m_backgroundSprite;
	public UISprite m_rankingBackgroundSprite;
	public GameObject m_rankingLabel;
    public GameObject m_pictrueSprite;
    public UILabel m_nameLabel;
    public UILabel m_scoreLabel;
    public UIButton m_sendSlingshotButton;
	public UIEventListener m_slingshotButtonListener;
	public GameObject m_boastLabel;

    /// <summary>
    /// The entry and index stay stored so the click handler can read and change messageYN later.
    /// </summary>
    private RankList m_rankList;
    private int m_index;
    private Texture2D m_pictureTextrue;
    
	void Start()
	{
		if( m_slingshotButtonListener )
        {
			m_slingshotButtonListener.onClick = OnSlingshotSendClicked;
        }
	}

	/// <summary>
	/// SetReception runs before the guest check, so for guests the button ends up hidden with its
	/// collider off whatever SetReception chose.
	/// </summary>
	public void Initalize(RankList a_rankList, int a_index)
    {
        m_rankList = a_rankList;
        m_index = a_index;

        SetImage();
        SetNickName();
        SetPoint();
        SetRanking();
		SetReception ();
		

		if (UIController.Instance.m_isGuest)
		{
            NGUITools.SetActive(m_sendSlingshotButton.gameObject, false);
            m_sendSlingshotButton.collider.enabled = false;
		}
    }
    
	void Update()
	{
	}
    

    /// <summary>
    /// 순위와 배경을 설정하는 함수
    /// </summary>
    private void SetRanking()
    {
        // The medal badge is off by default and is turned on only for ranks 1 to 3.
        m_rankingBackgroundSprite.enabled = false;

		// ranking must be an integer string; int.Parse throws otherwise.
		int ranking = int.Parse(m_rankList.ranking);

		if (ranking == 1) 
		{
			m_rankingBackgroundSprite.enabled = true;
			m_rankingBackgroundSprite.spriteName = "rank_1st";
		} 
		else if (ranking == 2) 
		{
			m_rankingBackgroundSprite.enabled = true;
			m_rankingBackgroundSprite.spriteName = "rank_2nd";
		} 
		else if (ranking == 3) 
		{
			m_rankingBackgroundSprite.enabled = true;
			m_rankingBackgroundSprite.spriteName = "rank_3rd";
		} 

        if (m_rankList.isMine == "Y")
        {
            m_backgroundSprite.spriteName = "rank_list1_1";
        }
        else
        {
            // Other players' rows alternate by index: odd indexes (1, 3, …) use rank_list2_1 and
            // even ones use rank_list2_2.
            if (m_index % 2 == 1)
            {
                m_backgroundSprite.spriteName = "rank_list2_1";
            }
            else
            {
                m_backgroundSprite.spriteName = "rank_list2_2";
            }
        }

        // In the total ranking, the row at index 0 also gets the own-row background.
        if (m_index == 0 && !UILobbyController.Instance.m_isFriendRankList)
        {
            m_backgroundSprite.spriteName = "rank_list1_1";
        }

        m_rankingLabel.GetComponent<UILabel>().text = m_rankList.ranking;
    }

    /// <summary>
    /// 프로필 이미지를 설정하는 함수
    /// </summary>
    private void SetImage()
    {
        // The literal string "null" marks a missing picture; the local "image" resource is used
        // instead.
        if (m_rankList.imageUrl != "null")
        {
            m_pictureTextrue = Utils.loadImage(m_rankList.imageUrl) as Texture2D;
            m_pictrueSprite.GetComponent<UITexture>().mainTexture = m_pictureTextrue;
        }
        else
        {
            m_pictrueSprite.GetComponent<UITexture>().mainTexture = Resources.Load("image", typeof(Texture2D)) as Texture2D;
        }
    }

    /// <summary>
    /// 닉네임을 설정하는 함수
    /// </summary>
    private void SetNickName()
    {
        m_nameLabel.text = m_rankList.nickName;
    }

    /// <summary>
    /// 포인트 값을 설정하는 함수
    /// </summary>
    private void SetPoint()
    {
		// Only the first space-separated token is parsed; "12345 pts" gives 12345, and a
		// non-numeric token makes long.Parse throw.
		string[] splitPoint = m_rankList.point.Split(' ');

		long longPoint = long.Parse(splitPoint[0]);

		// 최대 7자리 (9999999)점 이상 나오지 않도록 임시 처리
		if (longPoint < 0 || longPoint > 9999999)
		{
			// Negative or larger values are clamped to 9999999 before the int cast.
			longPoint = 9999999;				
		}
		
		int point = (int)longPoint;

		// Values under 1000 use plain ToString, so 0 prints "0" instead of the empty string
		// "{0:#,###}" gives for zero; 12345 becomes "12,345".
		if(point < 1000)
		{
            m_scoreLabel.text = point.ToString();
		}
		else
		{
	        m_scoreLabel.text = string.Format("{0:#,###}", point);
		}

        if(m_rankList.isMine == "Y")
        {
            // For the player's own row, a server score above the local best raises the stored
            // best.
            if(DataManager.Instance.bestScore.Value < point)
            {
                DataManager.Instance.bestScore.Value = point;    
            }
        }
    }

	/// <summary>
	/// 슬링샷 수신 설정
	/// </summary>
	private void SetReception()
	{
        // The boast label starts hidden and is shown only on other players' rows in the friend
        // ranking.
        m_boastLabel.SetActive(false);

        if (UILobbyController.Instance.m_isFriendRankList)
        {
            if (m_rankList.isMine == "Y")
            {
                if (m_rankList.messageYN == "Y")
                {
                    m_sendSlingshotButton.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName = "tweaker_on";
                }
                else
                {
                    m_sendSlingshotButton.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName = "tweaker_off";
                }
            }
            else
            {
                // For a friend with messageYN "N", the button shows off and its collider is
                // disabled so it cannot be pressed.
                if (m_rankList.messageYN == "N")
                {
                    m_sendSlingshotButton.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName = "tweaker_off";
                    m_sendSlingshotButton.collider.enabled = false;
                }
                else
                {
                    print("SendTest " + PlayerPrefs.GetString(m_rankList.MDN));
                }

                m_boastLabel.SetActive(true);
            }
        }
        else
        {
            NGUITools.SetActive(m_sendSlingshotButton.gameObject, false);
        }
	}

	/// <summary>
	/// On the player's own row, each click flips messageYN between "Y" and "N" in the stored entry
	/// and updates the sprite to match.
	/// </summary>
	private void OnSlingshotSendClicked(GameObject go)
	{
        if (m_rankList.isMine == "Y")
        {
            if (m_rankList.messageYN == "Y")
            {
                m_sendSlingshotButton.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName = "tweaker_off";
                m_rankList.messageYN = "N";
            }
            else
            {
                m_sendSlingshotButton.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName = "tweaker_on";
                m_rankList.messageYN = "Y";
            }
        }
        else
        {
            // For another player's row, the loading panel opens, and this row's button and MDN are
            // stored on UIController for the code that acts next.
            UIController.Instance.CreateLoadingPanel(true);
            UIController.Instance.m_sendSlingshotButton = m_sendSlingshotButton;
            UIController.Instance.m_MDN = m_rankList.MDN;
        }
	}
}
