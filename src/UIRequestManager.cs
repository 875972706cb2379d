/*
 * Shows the static friend list as rows of UIRequest in a grid, created in batches of ADD_SIZE.
 * OnEnable clears the old rows and builds the first batch. Update turns this object's local y
 * position into a row index, adds the next batch when that index nears the end of the built rows,
 * and activates only the rows near the index. m_requests is sized in OnEnable and indexed by
 * friend position, with null slots for rows not yet built.
 */
using UnityEngine;

public class UIRequestManager : MonoBehaviour
{
    public GameObject m_requestPanel;
    public GameObject m_requestPrefeb;
    public GameObject m_requestGrid;
    public UIEventListener m_buttonClick;
	public UIEventListener m_kakaoFriendInviteButtonEL;

    /// <summary>
    /// Starts empty so Length is 0 before the list is filled.
    /// </summary>
    public static FriendList[] m_friendList = new FriendList[0];

	private GameObject[] m_requests;
	private int m_curSize;
	private float m_positionY;
	private int m_index;
	private const int ADD_SIZE = 20;

    void Start()
	{
		if( m_buttonClick )
        {
			m_buttonClick.onClick = OnButtonClick;
		}

		m_kakaoFriendInviteButtonEL.onClick = OnKakaoFriendIniteButtonClick;

		// Set here as well as in OnEnable, which runs before Start.
		m_curSize = ADD_SIZE;
	}

    void Update()
	{
        m_positionY = transform.localPosition.y;

		// Rows are 100 units apart, so a y of 1050 gives index 10. With m_curSize 20, 10 ≥ 20 − 10
		// adds the next batch.
		m_index = (int)(m_positionY / 100.0f);

        if (m_index >= m_curSize - 10)
		{
            print("Index " + m_index);
            print("CurSize " + m_curSize);

            AddRequest();
		}

		for (int i = 0; i < m_friendList.Length; i++)
		{
			if (m_requests[i] == null)
			{
				continue;
			}

            // Only rows from index − 3 to index + 7 stay active; at index 10 that is rows 7
            // through 17.
            if (i < (m_index - 3) || i > (m_index + 7))
			{
				m_requests[i].SetActive(false);
			}
			else
			{
				m_requests[i].SetActive(true);
			}
		}
	}

	void OnEnable()
	{
		// The rows of the last opening go first, and paging starts again from the first batch.
		for (int i = 0; i < m_requestGrid.transform.childCount; i++)
		{
			NGUITools.Destroy(m_requestGrid.transform.GetChild(i).gameObject);
		}
		// Paging restarts, so the next AddRequest builds from row 20.
		m_curSize = ADD_SIZE;

		// Sized to the full list so later batches can fill their slots by friend index.
		m_requests = new GameObject[m_friendList.Length];

		// 초기화 20 단위
        for (int i = 0; i < ADD_SIZE; i++)
        {    
			if (i < m_friendList.Length)
			{
				m_requests[i] = NGUITools.AddChild(m_requestGrid, m_requestPrefeb);
				// Each row sits 100 units below the previous one, matching the /100 in Update; the
				// x offset is fixed.
				m_requests[i].transform.localPosition = new Vector3(-5.848053f, i * -100, 0);
				
				m_requests[i].GetComponent<UIRequest>().Initalize(m_friendList[i]);

                print(i);
			}
        }
    }

	/// <summary>
	/// Builds rows m_curSize to m_curSize + 19, skipping indexes past the list's end. m_curSize
	/// grows by ADD_SIZE even when no rows are left.
	/// </summary>
	void AddRequest ()
	{
        for (int i = m_curSize; i < m_curSize + ADD_SIZE; i++)
		{
			if (i < m_friendList.Length)
			{
				m_requests[i] = NGUITools.AddChild(m_requestGrid, m_requestPrefeb);
				m_requests[i].transform.localPosition = new Vector3(-5.848053f, i * -100, 0);
				
				m_requests[i].GetComponent<UIRequest>().Initalize(m_friendList[i]);
			
				print(i);
			}
		}

		m_curSize += ADD_SIZE;
	}

	/// <summary>
	/// Destroys the whole request panel.
	/// </summary>
	private void OnButtonClick(GameObject go)
	{
        NGUITools.Destroy(m_requestPanel);
    }

	private void OnKakaoFriendIniteButtonClick(GameObject go)
	{
    }
}
