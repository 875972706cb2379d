/*
 * Runs a fox that walks until a bullet or dog hits it. Then it plays the death animation, scores
 * combo and fox points, and grants a coin 0.4 seconds later. After the death animation it may drop
 * an item and removes itself a second later, or sooner if it leaves the screen sideways. The back
 * wall, GAMEOVER and MENU also remove it, and each removal clears GameManager.bFoxLive. Its skin
 * follows ChangeDayScript's night flag every frame.
 */
using UnityEngine;
using System.Collections;

public class FoxManager : MonoBehaviour {

	public bool bHit;
	public bool bEffHit;
	
	private bool bStartDie = false;
	private float fStartedDie = 0.0f;

	public Texture2D[] skinTextures;

	void OnTriggerEnter(Collider _col)
	{
		if(_col.tag == "backWall")
		{
			GameManager.Instance.bFoxLive = false;
			Destroy(gameObject);
		}
		else if(_col.tag == "bullet" || _col.tag == "dog")
		{
			// bHit makes sure only the first bullet or dog contact scores.
			if(bHit == false)
			{
				rigidbody.velocity = Vector3.zero;
				animation.Play("dead");
				StartCoroutine(CoinDrop());
				
				bHit = true;
				
				SoundManager.Instance.PlayEffectSound(SoundManager.EFFECTLIST.FOX_DEAD, 1.0f, 1.0f);
				ScoreManager.Instance.CheckCombo(true, 5, 0);
				ScoreManager.Instance.AddFoxScore();
			}
		}
	}
	
	IEnumerator CoinDrop() {
		
		yield return new WaitForSeconds(0.4f);
		SoundManager.Instance.PlayEffectSound(SoundManager.EFFECTLIST.COIN_DROP, 0.5f, 1.0f);
		ScoreManager.Instance.GetCoin("fox",0);
		// Adds the amount GetCoin just left in p_getCoin, so these two calls must stay in this
		// order.
		GameManager.Instance.coinInPlay += ScoreManager.Instance.p_getCoin.Value;
		UIGameController.Instance.GetCoinAnimation();
	}
	
	// Use this for initialization
	void Start () {
		bHit = false;
		bEffHit = false;
		bStartDie = false;
		fStartedDie = 0.0f;
		animation.Play("move");
	}
	
	// Update is called once per frame
	void Update () {
		ChangeSkin();
		
		if(bHit == true)
		{
			if(animation.IsPlaying("dead") == false && bStartDie == false)
			{
				fStartedDie = Time.time;
				bStartDie = true;
				
				// Integer Range(0, 3) returns 0, 1 or 2, so an item drops with a 2-in-3 chance,
				// and only when no other item exists.
				int ran = UnityEngine.Random.Range(0, 3);
				if(ran != 0)
				{
					if(ItemManager.Instance.bCurrItemExist == false)
					{
						ItemManager.Instance.RandomGenItem(transform.position);
						ItemManager.Instance.bCurrItemExist = true;
					}
				}
			}
			
			if(bStartDie == true)
			{
				float currTime = Time.time;
				if((currTime - fStartedDie) > 1.0f)
				{
					GameManager.Instance.bFoxLive = false;
					Destroy(gameObject);
				}
			}
			
			Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
			
			if(screenPos.x < 0.0f || screenPos.x > Screen.width)
			{
				GameManager.Instance.bFoxLive = false;
				Destroy(gameObject);
			}
		}
		
		if(GameManager.Instance.currState == GameManager.gameState.GAMEOVER || GameManager.Instance.currState == GameManager.gameState.MENU)
		{
			GameManager.Instance.bFoxLive = false;
			Destroy(gameObject);
		}
	}
	
	void ChangeSkin()
	{
		int skinIndex = 0;
		if(ChangeDayScript.Instance.bNightSkin == true)
		{
			skinIndex = 1;
		}
		transform.FindChild("fox").renderer.material.mainTexture = skinTextures[skinIndex];
	}
}
