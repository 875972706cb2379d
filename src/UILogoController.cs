/*
 * Holds the logo screen for LOGOTIME seconds and then switches once to the Title scene.
 * SetActivity(true) must start the timer: m_time begins at 0, so without it the first Update
 * already goes negative and switches at once.
 */
using UnityEngine;

public class UILogoController : MonoBehaviour 
{
    readonly float LOGOTIME = 1.8f;

    float m_time = 0f;
    bool m_isBGMPlay;
    
	void Start () 
    {
		
	}
	
	void Update () 
    {
        m_time -= Time.deltaTime;
	
        // m_isBGMPlay acts as a one-shot latch so SwitchScene is requested only once.
        if (m_time < 0f && !m_isBGMPlay)
		{
			UIController.SwitchScene(UIController.EUIScene.Title);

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
