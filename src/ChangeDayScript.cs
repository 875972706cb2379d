/*
 * Runs a timed day/night cycle on the background while the game state is GAME. After 60 seconds of
 * day it plays "day_night" and shows the firefly child, and once that animation ends it puts the
 * night texture on both background children. After 40 seconds of night it puts the day texture
 * back, darkened, and plays "night_day". bNightSkin turns true when the night texture goes on and
 * false when it comes off, and FoxManager reads it to pick skins. Entering GAMEOVER or MENU resets
 * every flag and restores the plain day look, while other states leave the cycle untouched.
 */
using UnityEngine;

public class ChangeDayScript : MonoBehaviour {
	private static ChangeDayScript _instance;
	public Texture2D[] bgTextures;
	public bool bNightMode = false;
	public bool bNightSkin = false;

	/// <summary>
	/// Gray levels for Color32 tints: originColor is the normal tint, and minColor is the dark tint
	/// applied when night ends.
	/// </summary>
	private byte originColor = 171;
	private byte minColor = 25;

	private bool bStartMode = false;
	private bool bModeEnd = false;
	private float startTime = 0.0f;
	private GameObject fireFly;

	public static ChangeDayScript Instance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType(typeof(ChangeDayScript)) as ChangeDayScript;
					
				if(_instance == null)
					_instance = new GameObject("bg3").AddComponent<ChangeDayScript>();
			}

			return _instance;
		}
	}

	public void OnApplicationQuit() {
		_instance = null;
	}

	void Start () {
		bStartMode = false;
		bNightMode = false;
		bModeEnd = false;
		bNightSkin = false;
		// Needs a child named "firefly"; the children at index 1 and 2 are the two background
		// renderers swapped below.
		fireFly = transform.FindChild("firefly").gameObject;
		fireFly.SetActive(false);
	}

	void Update () {
		if(GameManager.Instance.currState == GameManager.gameState.GAME)
		{
			if(bNightMode == false)
			{
				if(bStartMode == false)
				{
					// bStartMode means the phase timer is running, and bModeEnd means a transition
					// animation has started and is awaited.
					startTime = Time.time;
					bStartMode = true;
				}
				else
				{
					float currTime = Time.time;
					if(bModeEnd == false && (currTime - startTime) > 60f)
					{
						animation.Play("day_night");
						fireFly.SetActive(true);
						bModeEnd = true;
					}
					
					// The night texture goes on only after the animation finishes, and clearing
					// bStartMode makes the night timer start on the next frame.
					if(bModeEnd == true && animation.IsPlaying("day_night") == false)
					{
						transform.GetChild(1).renderer.material.mainTexture = bgTextures[1];
						transform.GetChild(2).renderer.material.mainTexture = bgTextures[1];

						Color color = new Color32(originColor, originColor, originColor, 255);
						transform.GetChild(1).renderer.material.SetColor("_Color", color);
						transform.GetChild(2).renderer.material.SetColor("_Color", color);

						bModeEnd = false;
						bStartMode = false;
						bNightMode = true;
						bNightSkin = true;
					}
				}
			}
			else
			{
				if(bStartMode == false)
				{
					startTime = Time.time;
					bStartMode = true;
				}
				else
				{
					float currTime = Time.time;
					if(bModeEnd == false && (currTime - startTime) > 40f)
					{
						transform.GetChild(1).renderer.material.mainTexture = bgTextures[0];
						transform.GetChild(2).renderer.material.mainTexture = bgTextures[0];

						// This script restores originColor only when day_night finishes or on
						// GAMEOVER or MENU, so the day phase keeps this darker tint unless
						// something else changes it.
						Color color = new Color32(minColor, minColor, minColor, 255);
						transform.GetChild(1).renderer.material.SetColor("_Color", color);
						transform.GetChild(2).renderer.material.SetColor("_Color", color);
						
						animation.Play("night_day");
						fireFly.SetActive(false);
						bNightSkin = false;
						bModeEnd = true;
					}
					
					if(bModeEnd == true && animation.IsPlaying("night_day") == false)
					{
						bModeEnd = false;
						bStartMode = false;
						bNightMode = false;	
					}
				}	
			}	
		}
		else if(GameManager.Instance.currState == GameManager.gameState.GAMEOVER || GameManager.Instance.currState == GameManager.gameState.MENU)
		{
			bModeEnd = false;
			bStartMode = false;
			bNightMode = false;
			bNightSkin = false;
			fireFly.SetActive(false);
			transform.GetChild(1).renderer.material.mainTexture = bgTextures[0];
			transform.GetChild(2).renderer.material.mainTexture = bgTextures[0];

			Color color = new Color32(originColor, originColor, originColor, 255);
			transform.GetChild(1).renderer.material.SetColor("_Color", color);
			transform.GetChild(2).renderer.material.SetColor("_Color", color);
		}
	}
}
