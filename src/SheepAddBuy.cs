/*
 * Counts down two seconds of real time on a slider and ends the game unless the popup was quit
 * first.
 */
using UnityEngine;

public class SheepAddBuy : MonoBehaviour {
    public UISlider m_sheepAddSlider;
    public bool m_isQuit = false;

    private float m_maxTime;
    private float m_time;

	// Use this for initialization
	void Start () {        
        m_maxTime = 2f;
        m_time = Time.realtimeSinceStartup; 
	}
	
	// Update is called once per frame
	void Update () {
        float delta = (Time.realtimeSinceStartup - m_time);        
        // The slider runs from 1 to 0; after 0.5 s it reads 1 - 0.5/2 = 0.75.
        m_sheepAddSlider.sliderValue = 1f - delta / m_maxTime;

        if (delta >= m_maxTime && !GameManager.Instance.bQuitSheepAddPopup)
        {
            Destroy(gameObject);
            GameManager.Instance.GameOver();
        }
	}

    void FixedUpdate()
    {
        
    }
}
