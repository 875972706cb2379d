/*
 * Updates the slingshot HUD on every fixed step from DataManager and SlingshotManager. Icons are
 * switched on for indices below the current slingshot count and off for the rest. The label shows
 * a m:ss countdown below the maximum, "MAX" at the maximum and "+ n" for slingshots beyond it.
 */
using UnityEngine;

public class UISlingshot : MonoBehaviour
{
	public GameObject[] m_slingshots;
	public UILabel m_addSlingshotTime;

	DataManager m_dataManager;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void FixedUpdate ()
	{
		m_dataManager = DataManager.Instance;

		for(int i = 0; i < m_slingshots.Length; i++)
		{
			if(i < m_dataManager.m_numSlingshot.Value)
				NGUITools.SetActive(m_slingshots[i], true);
			else
				NGUITools.SetActive(m_slingshots[i], false);            
		}
		
		if( m_dataManager.m_numSlingshot.Value < SlingshotManager.Instance.MAX_NUM_SLINGSHOT)
		{
			// Remaining seconds until the next slingshot; e.g. 125 gives "2" + ":" + "0" + "5" =
			// "2:05", the zero being added only for single-digit seconds.
			int iTime = SlingshotManager.Instance.ADD_SLINGSHOT_TIME - m_dataManager.m_curAddSlingshotTime.Value;
			string sTime = (iTime/60).ToString();
			sTime += ":";
			int sec = iTime%60;
			if(sec<10)
				sTime+=0;
			sTime += sec.ToString();
			m_addSlingshotTime.text = sTime;
		}
		else if(m_dataManager.m_numSlingshot.Value == SlingshotManager.Instance.MAX_NUM_SLINGSHOT)
		{
			m_addSlingshotTime.text = "MAX";
		}
		else if(m_dataManager.m_numSlingshot.Value > SlingshotManager.Instance.MAX_NUM_SLINGSHOT)
		{
			m_addSlingshotTime.text = "+ " + (m_dataManager.m_numSlingshot.Value - SlingshotManager.Instance.MAX_NUM_SLINGSHOT).ToString();
		}
    }
}
