/*
 * Destroys its own game object once one second has passed since Start ran.
 */
using UnityEngine;

public class MissScript : MonoBehaviour 
{

	float startTime;
	float pastTime;

	void Start () {
		startTime = Time.time;
	}
	
	void Update () {
		pastTime = Time.time - startTime;

		if(pastTime >= 1.0f) {
			Destroy(gameObject);
		}
	}
}
