/*
 * Rebuilds the ranking grid each time the object is enabled. It first destroys the previous rows,
 * then adds one UIRank row per entry of the static m_rankList, passing the index that UIRank uses
 * for its backgrounds. Guests get a single row made from the local best score. The friend ranking
 * shows every entry, while the total ranking stops after 26.
 */
using UnityEngine;

public class UIRankManager : MonoBehaviour
{
    public GameObject m_rankPrefeb;
    public GameObject m_rankGrid;
	/// <summary>
	/// Static, so it holds the rows to show across instances. For non-guests it must be set before
	/// the panel is enabled, since OnEnable reads its Length.
	/// </summary>
	public static RankList[] m_rankList;
    
	void Start () 
	{
		
	}
	
	void Update () 
	{

	}

    void OnEnable()
    {
        // The rows of the last visit to the lobby go first, so that each list is shown once.
        for (int i = 0; i < m_rankGrid.transform.childCount; i++)
        {
            NGUITools.Destroy(m_rankGrid.transform.GetChild(i).gameObject);
        }

        if (UIController.Instance.m_isGuest)
        {
            // The guest list is replaced by one entry with rank "1" and imageUrl "null", so the
            // row uses the default picture.
            m_rankList = new RankList[1];
            m_rankList[0].nickName = "Guest";
            m_rankList[0].point = DataManager.Instance.bestScore.Value.ToString();
            m_rankList[0].ranking = "1";
            m_rankList[0].imageUrl = "null";
            
			GameObject rank = NGUITools.AddChild(m_rankGrid, m_rankPrefeb);
			rank.GetComponent<UIRank>().Initalize(m_rankList[0], 0);
        }
        else
        {
            // Reads the flag SetActivity set on lobby entry.
            if (UILobbyController.Instance.m_isFriendRankList)
            {
                for (int i = 0; i < m_rankList.Length; i++)
                {
                    GameObject rank = NGUITools.AddChild(m_rankGrid, m_rankPrefeb);
                    rank.GetComponent<UIRank>().Initalize(m_rankList[i], i);
                }
            }
            else if (!UILobbyController.Instance.m_isFriendRankList)
            {
                for (int i = 0; i < m_rankList.Length; i++)
                {
                    GameObject rank = NGUITools.AddChild(m_rankGrid, m_rankPrefeb);
                    rank.GetComponent<UIRank>().Initalize(m_rankList[i], i);

                    // The break comes after the row is added, so indexes 0 through 25 are built,
                    // 26 rows at most.
                    if (i >= 25)
                    {
                        break;
                    }
                }
            }
        }
    }
}
