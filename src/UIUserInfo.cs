/*
 * Profile panel driven by the static m_userInfo, which must be assigned before Start runs, since
 * Start reads it straight away. Start wires four buttons, then sets the nickname, the picture and
 * the invite checkbox, and finds the image-select anchor by name. SetImage downloads the picture
 * synchronously through Utils.loadImage; SetImageTexture replaces it with a texture the caller
 * supplies. CreatePanelImageSelect puts the image-select prefab under that anchor.
 */
using UnityEngine;

public class UIUserInfo : MonoBehaviour
{
	public static UserInfo m_userInfo;

	public UILabel m_nameLabel;
	public GameObject m_pictrueSprite;
	Texture2D m_pictureTextrue;
	public UIEventListener m_editImageButtonEL;
	public UIEventListener m_messageInvitButtonEL;
	public UIEventListener m_editCompleteButtonEL;
	public UIEventListener m_closeButtonEL;

	public UICheckbox m_messageInvitCheckbox;

	public GameObject m_panelImageSelectPos;
	public GameObject m_panelImageSelectPrefeb;

	private static	UIUserInfo	m_uiUserInfo;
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

	// Use this for initialization
	void Start ()
	{
		m_editImageButtonEL.onClick = OnClickEditImageButton;
		m_messageInvitButtonEL.onClick = OnClickMessageInvitButton;
		m_editCompleteButtonEL.onClick = OnClickEditCompleteButton;
		m_closeButtonEL.onClick = OnClickCloseButton;

		SetNickName();
		SetImage();
		SetMessageYN();

		// Found by name after the handlers are wired, overwriting any inspector value; if no
		// object has that name it becomes null.
		m_panelImageSelectPos = GameObject.Find("Panel Image Select Pos");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void CreatePanelImageSelect()
	{
		NGUITools.AddChild( m_panelImageSelectPos, m_panelImageSelectPrefeb);
	}
	void OnClickEditImageButton( GameObject go )
	{
		// The edit-picture button only opens a loading panel from UIController.
		UIController.Instance.CreateLoadingPanel(true);
	}
	
	void OnClickMessageInvitButton( GameObject go )
	{
	}

	void OnClickEditCompleteButton( GameObject go )
	{
	}
	
	void OnClickCloseButton( GameObject go )
	{
		Destroy(gameObject);
	}

	void SetNickName()
	{
		m_nameLabel.text = m_userInfo.nickName;
	}

	public	void SetImage()
	{
		m_pictureTextrue = Utils.loadImage( m_userInfo.imageUrl ) as Texture2D;
		m_pictrueSprite.GetComponent<UITexture>().mainTexture = m_pictureTextrue;
	}

	public void SetImageTexture( Texture a_texture )
	{
		m_pictrueSprite.GetComponent<UITexture>().mainTexture = a_texture;
	}

	void SetMessageYN()
	{
		// Only the exact string "Y" ticks the checkbox; any other value, including "y", leaves it
		// unticked.
		if( m_userInfo.messageYN == "Y" )
		{
			m_messageInvitCheckbox.isChecked = true;
		}
		else
		{
			m_messageInvitCheckbox.isChecked = false;
		}
	}
}
