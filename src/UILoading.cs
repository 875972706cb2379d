/*
 * Spins m_loading about its z axis at one full turn per second, wrapping the angle past 360, for
 * as long as this component runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 
public class UILoading : MonoBehaviour 
{
	public GameObject m_loading;
    float m_angle = 0;
	
	void Start()
	{
		StartCoroutine(LoadingAni());
	}
	
	void Update()
	{
	}	
	
	IEnumerator LoadingAni()
	{
		while(true) {
			m_angle += 360 * Time.deltaTime;
			if( m_angle > 360 ) m_angle -= 360;
			m_loading.transform.rotation = Quaternion.AngleAxis(-m_angle, Vector3.forward);
	        yield return null;
		}
	}

}
