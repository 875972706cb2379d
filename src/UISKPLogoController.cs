/*
 * Shows the first logo screen for LOGOTIME seconds, then switches once to the Logo scene, where
 * UILogoController takes over and later goes to Title. SetActivity(true) must arm the timer first;
 * otherwise m_time starts at 0 and the first Update switches at once.
 */
using UnityEngine;


public class UISKPLogoController : MonoBehaviour 
{
    readonly float LOGOTIME = 1.2f;

    float m_time = 0f;
    bool m_isBGMPlay;
    
	void Start () 
    {
		
	}
	
	void Update () 
    {
        m_time -= Time.deltaTime;
	
        if (m_time < 0f && !m_isBGMPlay)
		{
			UIController.SwitchScene(UIController.EUIScene.Logo);

            m_isBGMPlay = true;
		}
	}

    public void SetActivity(bool _state)
	{
        if (_state)
        {
			m_time = LOGOTIME;
        }
        else
        {
			Destroy(gameObject);
        }
	}

	public void SceneLoad()
	{
		UIController.SetLoadingProgress(1.0f);
	}
}
