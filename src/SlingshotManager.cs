using UnityEngine;

/// <summary>
/// Recharges slingshots: while there are fewer than MAX_NUM_SLINGSHOT, m_curAddSlingshotTime rises
/// by one each real second, and on reaching ADD_SLINGSHOT_TIME one slingshot is added and the time
/// starts again at 0. At or over the maximum the time stays at 0.
/// </summary>
public class SlingshotManager : MonoBehaviour
{
	private static SlingshotManager _instance;

	public static SlingshotManager Instance
	{
		get
		{
			if( _instance == null )
			{
				_instance = FindObjectOfType( typeof( SlingshotManager ) ) as SlingshotManager;

				if( _instance == null )
				{
					_instance = new GameObject( "Slingshot Manager" ).AddComponent< SlingshotManager >();
				}
			}
			return _instance;
		}
	}

	public int MAX_NUM_SLINGSHOT = 5;
	public int ADD_SLINGSHOT_TIME;

	private float m_lastSecond;

	void Start()
	{
		m_lastSecond = Time.realtimeSinceStartup;
	}

	void Update()
	{
		DataManager dataManager = DataManager.Instance;

		if( dataManager.m_numSlingshot.Value >= MAX_NUM_SLINGSHOT )
		{
			dataManager.m_curAddSlingshotTime.Value = 0;
			m_lastSecond = Time.realtimeSinceStartup;
			return;
		}

		while( Time.realtimeSinceStartup - m_lastSecond >= 1f && dataManager.m_numSlingshot.Value < MAX_NUM_SLINGSHOT )
		{
			m_lastSecond += 1f;
			dataManager.m_curAddSlingshotTime.Value++;

			if( dataManager.m_curAddSlingshotTime.Value >= ADD_SLINGSHOT_TIME )
			{
				dataManager.m_numSlingshot.Value++;
				dataManager.m_curAddSlingshotTime.Value = 0;
			}
		}
	}
}
