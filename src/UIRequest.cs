/*
 * Builds one friend row for the request list: picture, colored nickname and an invite button.
 * Initalize takes a FriendList entry. The button is shown disabled ("sendx") when invitation is
 * not allowed or the friend was already invited, and a click switches it to that same disabled
 * look.
 */
using UnityEngine;

public class UIRequest : MonoBehaviour
{
    public GameObject m_pictrueSprite;
    public UILabel m_nameLabel;
    public UIButton m_requestButton;
    public UIEventListener m_requestButtonListener;

    /// <summary>
    /// Kept from Initalize so each setup method reads the same entry.
    /// </summary>
    private FriendList m_friendList;
    private Texture2D m_pictureTextrue;

    void Start()
    {
        if (m_requestButtonListener)
        {
            m_requestButtonListener.onClick = OnRequestButtonClicked;
        }
    }

    public void Initalize(FriendList a_friendList)
    {
        m_friendList = a_friendList;

        SetImage();
        SetNickName();
        SetInvitation();
    }

    void Update()
    {

    }

    #region - Function
    private void SetImage()
    {
        // The string "null" means no picture, and the bundled "image" texture is used.
        if (m_friendList.imageUrl != "null")
        {
            m_pictureTextrue = Utils.loadImage(m_friendList.imageUrl) as Texture2D;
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
        // The nickname is wrapped in NGUI color markup and put before the label's existing text,
        // so the prefab's text becomes a suffix. A second call would prepend the name again.
        m_nameLabel.text = "[3abeff]" + m_friendList.nickName + "[-]" + m_nameLabel.text;
    }

    /// <summary>
    /// 초대 버튼를 설정하는 함수
    /// </summary>
    private void SetInvitation()
    {
        // The button is disabled when InvitationYN is "N" or InvitedYN is "Y".
        if (m_friendList.InvitationYN == "N" || m_friendList.InvitedYN == "Y")
        {
            m_requestButton.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName = "sendx";
            m_requestButton.collider.enabled = false;
        }
    }
    #endregion

    #region - Call Back
    /// <summary>
    /// After one press the button looks and acts disabled, so it cannot be pressed again.
    /// </summary>
    private void OnRequestButtonClicked(GameObject go)
    {
        m_requestButton.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName = "sendx";
        m_requestButton.collider.enabled = false;
    }

	#endregion
}
