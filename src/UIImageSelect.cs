/*
 * Lets the player pick a profile picture from a grid of preset images or an album image, and
 * applies it to UIUserInfo on confirm. The static url and id arrays must be filled before Start
 * builds the grid. Each button's name carries its index, which the click handler parses back to
 * pick the url and id. m_imgType records which kind was chosen, and OnClickImageCompleteButton
 * branches on it.
 */
using UnityEngine;

public class UIImageSelect : MonoBehaviour {
	
	public const string IMG_TYPE_BASE		= "1";
	public const string IMG_TYPE_ALBUM		= "3";
	public GameObject m_basicImagePrefeb;
	public static string[] basicImageUrl;
	public static string[] basicImageId;
	public static Texture[] basicImag;

	public static Texture mProfileImg = new Texture();
	public static string mImgId = null;
	public static string mImgUrl = null;
	public static byte[] mAlbumByteImage;
	private string m_imgType = null;
	public UIEventListener m_albumImageButtonEL;
	public UIEventListener m_imageCompleteButtonEL;
	public UIEventListener m_closeButtonEL;
	public GameObject m_profileImage;
	public GameObject m_basicImageParentPos;
	private GameObject[] m_basicImageButtons;
	private UIEventListener[] m_basicImageButtonELs;
	
	static UIImageSelect m_uiImageSelect = null;
	public static UIImageSelect Instance {
		get {
			if (m_uiImageSelect == null)
			{
				m_uiImageSelect = FindObjectOfType(typeof(UIImageSelect)) as UIImageSelect;		
				
				// 만일 그래도 존재하지 않는다면.. 생성
				if (m_uiImageSelect == null) {
					m_uiImageSelect = new GameObject("Panel Image Select").AddComponent<UIImageSelect>();
				}
			}
			return m_uiImageSelect;
		}
	}
	
	void OnApplicationQuit() {
		m_uiImageSelect = null;
	}
	
	/// <summary>
	/// Starts from the current id and url with no type chosen, so confirming without a pick just
	/// closes the panel.
	/// </summary>
	void Start () {
		mImgId = UIController.Instance.imageId;
		mImgUrl = UIUserInfo.m_userInfo.imageUrl;
		m_imgType = null;
		
		m_albumImageButtonEL.onClick = OnClickAlbumImageButton;
		m_imageCompleteButtonEL.onClick = OnClickImageCompleteButton;
		m_closeButtonEL.onClick = OnClickCloseButton;
		
		m_profileImage.GetComponent<UITexture>().mainTexture = UIUserInfo.Instance.m_pictrueSprite.GetComponent<UITexture>().mainTexture;

		SetBasicImageInfo();
	}
		
	void Update () {
		
	}
	
	void OnClickAlbumImageButton(GameObject go)
	{
	}
		
	void OnClickImageCompleteButton(GameObject go)
	{
		UIController.Instance.CreateLoadingPanel(true);
		// String constants compare by value, so m_imgType matches what the pick handlers set. With
		// no pick, the panel closes and the loading panel is hidden again.
		if(m_imgType == IMG_TYPE_BASE)
		{
			UIUserInfo.m_userInfo.imageUrl = mImgUrl;
			UIUserInfo.Instance.SetImage();	
		}
		else if(m_imgType == IMG_TYPE_ALBUM)
		{		
			UIUserInfo.Instance.SetImageTexture(mProfileImg);
		}
		else if(m_imgType == null)
		{
			Destroy(gameObject);	
			UIController.Instance.CreateLoadingPanel(false);	
		}
	}
	
	void OnClickCloseButton(GameObject go)
	{
		Destroy(gameObject);
	}
	
	private void SetImage() {
		mProfileImg = Utils.loadImage(mImgUrl);
		m_profileImage.GetComponent<UITexture>().mainTexture = mProfileImg;
	}
	
	// 기본 이미지를 셋팅.
	private void SetBasicImageInfo()
	{
		basicImag = new Texture[basicImageUrl.Length];
		m_basicImageButtons = new GameObject[basicImageUrl.Length];
		m_basicImageButtonELs = new UIEventListener[basicImageUrl.Length];
		
		
		for(int i=0; i<basicImageUrl.Length; i++)
		{	
			m_basicImageButtons[i] = NGUITools.AddChild(m_basicImageParentPos, m_basicImagePrefeb);
			m_basicImageButtons[i].name = "BasicImage " + i;
			// Three columns 154 units apart starting at x = -20, with rows 154 units down: index 4
			// lands at (134, -154).
			m_basicImageButtons[i].transform.localPosition = new Vector3(i%3*154 - 20, i/3*(-154), 0);
			m_basicImageButtons[i].transform.localScale = new Vector3(140, 140, 1);
			m_basicImageButtonELs[i] = m_basicImageButtons[i].GetComponent<UIEventListener>();
			m_basicImageButtonELs[i].onClick = OnClickBasicImageButton;
			
			// A null url leaves that button without a texture.
			if(basicImageUrl[i]==null)
			{
				basicImag[i] = null;
			}
			else
			{
				basicImag[i] = Utils.loadImage(basicImageUrl[i]);
				m_basicImageButtons[i].GetComponent<UITexture>().mainTexture = basicImag[i];
			}
		}
	}
	
	void OnClickBasicImageButton(GameObject go)
	{
		// Button names are "BasicImage i", so the part after the space is the array index.
		string[] splitGo = go.name.Split(new char[] { ' ' });
		int splitGoNum = int.Parse(splitGo[1]);        
		
		mImgId = basicImageId[splitGoNum];
		mImgUrl = basicImageUrl[splitGoNum];
		
		m_imgType = IMG_TYPE_BASE;
		
		SetImage();
	}
	
	public void SetAlbum(byte[] img) {
		mAlbumByteImage = img;
		// LoadImage replaces the 4x4 placeholder with the decoded image and its size; id and url
		// are cleared to empty strings for an album pick.
		Texture2D tTexImg = new Texture2D(4,4);
		tTexImg.LoadImage(img);
		mProfileImg = tTexImg;
		mImgId = string.Empty;
		mImgUrl = string.Empty;
		
		m_imgType = UIImageSelect.IMG_TYPE_ALBUM;
	
		m_profileImage.GetComponent<UITexture>().mainTexture = mProfileImg;
	}
}
