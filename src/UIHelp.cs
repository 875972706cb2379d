/*
 * Shows a three-page help viewer. A horizontal swipe moves one page back or forward with
 * wrap-around, swapping the texture, the "n / 3" label and which localized tip labels are visible.
 * The return button closes it and restores the game's time scale.
 */
using UnityEngine;

public class UIHelp : MonoBehaviour
{
	private const int MAX_SPRITE_COUNT = 3;
	public UITexture m_helpTextrue;
	public UILabel m_pageLabel;
	public UIEventListener m_closeButtonEL;
    public GameObject[] tutoMents;
	
	private int m_curSpriteCount = 0;
	private Texture2D[] m_helpTextures = new Texture2D[MAX_SPRITE_COUNT];
	private float m_mouseDownPositionX;
	private float m_deltaPositionX;	
	
	void Start()
	{
		m_pageLabel.text = (m_curSpriteCount+1).ToString() + " / " + MAX_SPRITE_COUNT;
		
		// Textures load as tutorial1 to tutorial3, so array index i holds page i + 1.
		for (int i = 0; i < m_helpTextures.Length; i++)
		{
			m_helpTextures[i] = Resources.Load("Help Textrue/tutorial" + (i+1).ToString(), typeof(Texture2D)) as Texture2D;
		}
		
		m_closeButtonEL.onClick = ButtonClick;
        TutorialMentSetting();
        TutorialMentActive(1);
	}

    /// <summary>
    /// Needs at least five entries in tutoMents.
    /// </summary>
    void TutorialMentSetting()
    {
        tutoMents[0].GetComponent<UILabel>().text = Localization.instance.Get("ment_3");
        tutoMents[1].GetComponent<UILabel>().text = Localization.instance.Get("ment_4");
        tutoMents[2].GetComponent<UILabel>().text = Localization.instance.Get("ment_6");
        tutoMents[3].GetComponent<UILabel>().text = Localization.instance.Get("ment_7");
        tutoMents[4].GetComponent<UILabel>().text = Localization.instance.Get("ment_5");
    }

    /// <summary>
    /// Page 1 shows tip 0, page 2 tips 2 and 3, and any other number, in practice page 3, tips 1
    /// and 4.
    /// </summary>
    void TutorialMentActive(int _pageNum)
    {
        if(_pageNum==1)
        {
            tutoMents[0].SetActive(true);
            tutoMents[1].SetActive(false);
            tutoMents[2].SetActive(false);
            tutoMents[3].SetActive(false);
            tutoMents[4].SetActive(false);
        }
        else if (_pageNum == 2)
        {
            tutoMents[0].SetActive(false);
            tutoMents[1].SetActive(false);
            tutoMents[2].SetActive(true);
            tutoMents[3].SetActive(true);
            tutoMents[4].SetActive(false);
        }
        else
        {
            tutoMents[0].SetActive(false);
            tutoMents[1].SetActive(true);
            tutoMents[2].SetActive(false);
            tutoMents[3].SetActive(false);
            tutoMents[4].SetActive(true);
        }
    }
	
	/// <summary>
	/// The swipe is measured from press to release of the primary button; a release at the same x,
	/// such as a plain tap on the return button, changes no page.
	/// </summary>
	void Update(){
		if(Input.GetMouseButtonDown(0))
		{
			m_mouseDownPositionX = Input.mousePosition.x;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			m_deltaPositionX = Input.mousePosition.x - m_mouseDownPositionX;
			DragHelpSprite(m_deltaPositionX);
		}
	}
	
	void DragHelpSprite(float deltaPositionX)
	{
		// Swiping right goes back: from index 0 the count becomes -1 and wraps to 2, showing "3 /
		// 3".
		if(deltaPositionX>0)
		{
			m_curSpriteCount--;
			if(m_curSpriteCount<0)
				m_curSpriteCount += MAX_SPRITE_COUNT;
			m_helpTextrue.mainTexture = m_helpTextures[m_curSpriteCount];
			m_pageLabel.text = (m_curSpriteCount+1).ToString() + " / " + MAX_SPRITE_COUNT;

            TutorialMentActive(m_curSpriteCount+1);
			
		}
		else if(deltaPositionX<0)
		{
			m_curSpriteCount++;
			if(m_curSpriteCount>=MAX_SPRITE_COUNT)
				m_curSpriteCount -= MAX_SPRITE_COUNT;
			m_helpTextrue.mainTexture = m_helpTextures[m_curSpriteCount];
			m_pageLabel.text = (m_curSpriteCount+1).ToString() + " / " + MAX_SPRITE_COUNT;

            TutorialMentActive(m_curSpriteCount+1);
		}
	}
	
	private void ButtonClick(GameObject go)
	{
		// Only the control named "Return Button" closes the viewer; it clears the popup flag and
		// restores the time scale saved in UIController before destroying itself.
		if(go.name == "Return Button")
		{
			GameManager.Instance.bPopup = false;
			Time.timeScale = UIController.Instance.m_prevTimeScale;
			Destroy(gameObject);
		}
	}
}
