/*
 * Grows an object every frame while fading its material's alpha, and removes it after 1.5 seconds;
 * pet pulses grow more slowly and also drift backward.
 */
using UnityEngine;

public class PulseScript : MonoBehaviour 
{
	Vector3 petPulseScale = new Vector3(0.1f, 0.1f, 0.1f);
	Vector3 nonPetPulseScale = new Vector3(0.15f, 0.15f, 0.15f);

	public bool bPetPulse;

	float startTime;
	float currTime;
	Color32 changeColor;
	Transform thisTransform;

	void Start () {
		startTime = Time.time;
		thisTransform = transform;
		changeColor = renderer.material.GetColor("_Color");

	}

	void Update ()
    {
		currTime = Time.time;

		// Removal takes priority over growth, so on that last frame the object does not scale, but
		// the translate and fade below still run before Unity destroys it at frame end.
		if (currTime - startTime > 1.5f) {
			bPetPulse = false;
			Destroy (gameObject);
		} else if (bPetPulse) {
			thisTransform.localScale += petPulseScale;
		} else {
			thisTransform.localScale += nonPetPulseScale;
		}

		if (bPetPulse) {
			thisTransform.Translate (-Vector3.forward * 0.1f);
		}
		if (changeColor.a <= 0) {
			changeColor.a = 0;
		} else {
			changeColor.a -=2;
		}
		renderer.material.SetColor ("_Color", changeColor);


	}
}
