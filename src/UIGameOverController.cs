/*
 * Drives the game-over screen. SetActivity(true) fills the result labels and starts count-up
 * coroutines for the tallies and the experience bar. When the run's total beats the stored best,
 * it also plays the high-score sequence in GameOverPageAni. Each animation is added as a fresh
 * NGUI tween component and kept in a field, and CallMainMenu later resets and destroys those
 * components so the next game-over starts clean. UIController holds the previous best, level and
 * experience that the screen compares against. SetActivity(false) may offer a review popup whose
 * OK handler marks the review as done.
 */
using UnityEngine;
using System.Collections;

public class UIGameOverController : MonoBehaviour {
	
	// scene 전환을 쉽게 해주기 위한 Singleton 형변수.
	static UIGameOverController _instance;
	
	public UILabel m_bestScoreCountLavel;
	public UILabel m_wolfCountLabel;
	public UILabel m_saveCountLabel;
	public UILabel m_levelCountLabel;
	public UISlider m_levelSlider;
	public UILabel m_levelPercentCountLabel;
	public UILabel m_scoreCountLabel;
	public UILabel m_levelBonusScoreCountLabel;
	public UILabel m_coinCountLabel;
	public UILabel m_levelBonusCoinCountLabel;
	public UILabel m_prevBestScoreCountLabel;
	public UILabel m_highScoreCountLabel;
	public GameObject m_gameResult;
	public GameObject m_highScore;
	public GameObject m_scoreEffectCircle;
	public GameObject m_scoreEffectLine;
	public GameObject m_highScoreParticlePos;
	public GameObject m_highScoreParticle;
	public GameObject m_levelUpEffectSprite;
	
	private TweenPosition m_gameResultTweenPosition;
	private TweenScale m_gameResultTweenScale;
	private TweenPosition m_highScoreTweenPosition;
	private TweenScale m_scoreEffectCircleTweenScale;
	private TweenScale m_scoreEffectLineTweenScale;
	private TweenScale m_levelUpEffectSpriteTweenScale;
	private TweenAlpha m_scoreEffectCircleTweenAlpha;
	private TweenAlpha m_scoreEffectLineTweenAlpha;
	private TweenAlpha m_levelUpEffectSpriteTweenAlpha;
	
	/// <summary>
	/// Returns the scene's existing controller, searching only while the cached reference is empty.
	/// If none exists, it creates a bare GameObject carrying this component.
	/// </summary>
	public static UIGameOverController Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(UIGameOverController)) as UIGameOverController;
				
				// 만일 그래도 존재하지 않는다면.. 생성
				if (_instance == null) {
					_instance = new GameObject("UI GameOver Controller").AddComponent<UIGameOverController>();
				}
			}
			
			return _instance;
		}
	}
	
	void Start() {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void ShowGameCenter() {
		print("ShowGameCenter");
	}
	
	public void SetActivity(bool _state)
	{
		
		if(_state)
		{
			// Numbers below 1000 are printed plainly and larger ones with group separators, e.g.
			// 12345 shows as 12,345; every label formatter here follows the same rule.
			int userHighScore = UIController.Instance.m_prevBestScore;
			if(userHighScore<1000) {
				m_bestScoreCountLavel.text = userHighScore.ToString();
			} else {
				m_bestScoreCountLavel.text = string.Format("{0:#,###}",userHighScore);
			}
			
			StartCoroutine(SetIntCountLabel(m_wolfCountLabel, GameManager.Instance.p_hitWolfNum.Value));
			StartCoroutine(SetIntCountLabel(m_saveCountLabel, GameManager.Instance.p_saveSheep.Value));
			// m_prevExp is read as the start value here and is overwritten with the new experience
			// only at the end of this branch, so the bar animates from the old value.
			StartCoroutine(SetLevelLabel(UIController.Instance.m_prevExp, (int)GameManager.Instance.currExp));
			// The total is game score plus bonus score; the same sum decides the high-score check
			// below and feeds the high-score label.
			StartCoroutine(SetIntCountLabel(m_scoreCountLabel, ScoreManager.Instance.GetGameScore()+ScoreManager.Instance.GetBonusScore()));
			m_levelBonusScoreCountLabel.text = Localization.instance.Get("LevelBonusScore") + " + " + UIController.Instance.m_prevLevel + " %";
			StartCoroutine(SetIntCountLabel(m_coinCountLabel, GameManager.Instance.coinInPlay));
			m_levelBonusCoinCountLabel.text = Localization.instance.Get("LevelBonusCoin") + " + " + UIController.Instance.m_prevLevel + " " + Localization.instance.Get("Coin");
			
			// A new TweenScale is added on every call, popping the result panel from zero to full
			// size in 0.3 s; CallMainMenu removes it again.
			m_gameResultTweenScale = m_gameResult.AddComponent<TweenScale>();
			m_gameResultTweenScale.from = new Vector3(0f, 0f, 0f);
			m_gameResultTweenScale.to = new Vector3(1f, 1f, 1f);
			m_gameResultTweenScale.duration = 0.3f;
			
			// The high-score sequence runs only when the total strictly exceeds the previous best;
			// an equal score shows the normal result only.
			if(UIController.Instance.m_prevBestScore < ScoreManager.Instance.GetGameScore()+ScoreManager.Instance.GetBonusScore())
			{
				int prevBestScore = UIController.Instance.m_prevBestScore;
				if(userHighScore<1000) {
					m_prevBestScoreCountLabel.text = prevBestScore.ToString();
				} else {
					m_prevBestScoreCountLabel.text = string.Format("{0:#,###}",prevBestScore);
				}
				
				StartCoroutine(GameOverPageAni());
			}
			
			// Submits the persisted records held in DataManager, not this run's raw numbers, under
			// the four ids held by the plugin.
			NativeExtention.Instance.ReportScore(NativeExtention.Instance._plugin.bestScore, DataManager.Instance.bestScore.Value);
			NativeExtention.Instance.ReportScore(NativeExtention.Instance._plugin.highestCombo, DataManager.Instance.BestCombo);
			NativeExtention.Instance.ReportScore(NativeExtention.Instance._plugin.highestKilledWolf, DataManager.Instance.mostWolfKill.Value);
			NativeExtention.Instance.ReportScore(NativeExtention.Instance._plugin.highestSavedSheep, DataManager.Instance.rescueSheeps.Value);
			
			// Both values become this run's experience, so the next game-over animates from here.
			UIController.Instance.CharacterLevelPercent = (int)GameManager.Instance.currExp;
			UIController.Instance.m_prevExp = (int)GameManager.Instance.currExp;
		}
		else
		{
			// True whenever GameCount is a multiple of 3, including 0. IsGameReview stays 0 until
			// the player accepts in OkClickDelegate, so the offer repeats every third game until
			// then.
			if(DataManager.Instance.GameCount%3==0 || DataManager.Instance.GameCount==6 || DataManager.Instance.GameCount==9)
			{
				if(DataManager.Instance.IsGameReview == 0)
				{
					// GameObject.Find needs an active object named "Popup Pos" in the scene to
					// parent the popup prefab.
					GameObject popup = NGUITools.AddChild(GameObject.Find("Popup Pos"), Resources.Load("_UI/Prefeb/Panel Popup") as GameObject);
					popup.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("NowReview");
					popup.GetComponent<UIPopup>().submitLabel.text = Localization.instance.Get("Ok");
					popup.GetComponent<UIPopup>().SetClickDelegate(OkClickDelegate);
				}
			}
		}
	}
	
	/// <summary>
	/// Counts a label up from 0 to count. After a 0.3 s pause it shows 50 steps of 2 % each, 0.02 s
	/// apart. For count 2500, step 25 shows (int)(2500*25*0.02) = 1250, printed "1,250".
	/// </summary>
	IEnumerator SetIntCountLabel(UILabel uiLabel, int count)
	{
		uiLabel.text = 0.ToString();
		
		yield return new WaitForSeconds(0.3f);
		
		for(int i=0; i<50; i++)
		{
			int val = (int)(count*i*0.02f);
			if(val<1000) {
				uiLabel.text = val.ToString();
			} else {
				uiLabel.text = string.Format("{0:#,###}",val);
			}
			
			yield return new WaitForSeconds(0.02f);
		}
		
		// The loop stops at step 49, which is 98 % (2450 of 2500), so this final write is what
		// shows the exact count.
		if(count<1000) {
			uiLabel.text = count.ToString();
		} else {
			uiLabel.text = string.Format("{0:#,###}",count);
		}
		
	}
	
	/// <summary>
	/// Animates the experience label and slider; percent values are scaled by 0.01 into the slider
	/// value, and the level text switches from UIController.m_prevLevel to DataManager.gameLevel.
	/// </summary>
	IEnumerator SetLevelLabel(int prevPercent, int a_curPercent)
	{
		int curPercent = 0;
		// A drop from a nonzero value to exactly 0 is read as a filled bar, so the sweep targets
		// 100 instead of running backwards; prev 80, current 0 sweeps 80 to 100.
		if(prevPercent != 0 && a_curPercent == 0) {
			curPercent = 100;
		}
		else {
			curPercent = a_curPercent;
		}
		
		m_levelCountLabel.text = "Lv. " + UIController.Instance.m_prevLevel;
		m_levelPercentCountLabel.text = prevPercent.ToString() + " %";
		m_levelSlider.sliderValue = prevPercent*0.01f;
		
		yield return new WaitForSeconds(0.3f);
		
		// At the same level there is one sweep toward curPercent. Otherwise the bar first fills to
		// 100, then the level-up block below plays and the bar refills from 0.
		if(UIController.Instance.m_prevLevel == DataManager.Instance.gameLevel.Value)
		{
			for(int i=0; i<50; i++)
			{
				// Step i shows prev + (cur - prev) * i / 50, so prev 40, cur 90 shows 65 at i =
				// 25; the writes after the loop land on the exact target.
				m_levelPercentCountLabel.text = ((int)(prevPercent + (curPercent-prevPercent)*i*0.02f)).ToString() + "%";
				
				m_levelSlider.sliderValue = (prevPercent + (curPercent-prevPercent)*i*0.02f)*0.01f;
				yield return new WaitForSeconds(0.02f);
			}
			
			m_levelCountLabel.text = "Lv. " + DataManager.Instance.gameLevel.Value;
			m_levelPercentCountLabel.text = a_curPercent.ToString() + "%";
			m_levelSlider.sliderValue = a_curPercent*0.01f;
		}
		else
		{
			for(int i=0; i<50; i++)
			{
				m_levelPercentCountLabel.text = ((int)(prevPercent + (100-prevPercent)*i*0.02f)).ToString() + "%";
				
				m_levelSlider.sliderValue = (prevPercent + (100-prevPercent)*i*0.02f)*0.01f;
				yield return new WaitForSeconds(0.02f);
			}
			
			m_levelCountLabel.text = "Lv. " + DataManager.Instance.gameLevel.Value;
			m_levelPercentCountLabel.text = 100.ToString() + "%";
			m_levelSlider.sliderValue = 1f;
		}
		
		// On a level-up, a sound plays and the level-up sprite scales to 1.4 over 0.7 s, then
		// fades after 1 s. A prize popup opens, one wool is added, and slingshots are raised to
		// the manager's maximum when below it.
		if(UIController.Instance.m_prevLevel < DataManager.Instance.gameLevel.Value)
		{
			SoundManager.Instance.PlayEffectSound(SoundManager.EFFECTLIST.LEVEL_UP, 1f, 1f);
			m_levelUpEffectSpriteTweenScale = m_levelUpEffectSprite.AddComponent<TweenScale>();
			m_levelUpEffectSpriteTweenScale.from = new Vector3(0f, 0f, 0f);
			m_levelUpEffectSpriteTweenScale.to = new Vector3(1.4f, 1.4f, 1f);
			m_levelUpEffectSpriteTweenScale.duration = 0.7f;
			
			yield return new WaitForSeconds(1f);
			
			m_levelUpEffectSpriteTweenAlpha = m_levelUpEffectSprite.AddComponent<TweenAlpha>();
			m_levelUpEffectSpriteTweenAlpha.from = 1f;
			m_levelUpEffectSpriteTweenAlpha.to = 0f;
			m_levelUpEffectSpriteTweenAlpha.duration = 0.5f;
			
			GameObject popup = NGUITools.AddChild(GameObject.Find("Popup Pos"), Resources.Load("_UI/Prefeb/Panel Popup") as GameObject);
			popup.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("LevelUpPrize");
			popup.GetComponent<UIPopup>().submitLabel.text = Localization.instance.Get("Ok");
			
			DataManager.Instance.myWool.Value += 1;
			
			if (DataManager.Instance.m_numSlingshot.Value < SlingshotManager.Instance.MAX_NUM_SLINGSHOT) {
				DataManager.Instance.m_numSlingshot.Value = SlingshotManager.Instance.MAX_NUM_SLINGSHOT;
			}
			
		}
		
		// Refills from 0 for the new level: prev 80, current 30 shows 80 to 100, then the reward,
		// then 0 to 30.
		if(UIController.Instance.m_prevLevel < DataManager.Instance.gameLevel.Value)
		{
			for(int i=0; i<50; i++)
			{
				m_levelPercentCountLabel.text = ((int)(a_curPercent*i*0.02f)).ToString() + "%";
				
				m_levelSlider.sliderValue = (a_curPercent*i*0.02f)*0.01f;
				yield return new WaitForSeconds(0.02f);
			}
			
			m_levelCountLabel.text = "Lv. " + DataManager.Instance.gameLevel.Value;
			m_levelPercentCountLabel.text = a_curPercent.ToString() + "%";
			m_levelSlider.sliderValue = a_curPercent*0.01f;
		}
	}
	
	/// <summary>
	/// Runs for about 2.6 s before the particles. The result panel slides 270 units right, and the
	/// high-score panel drops in from y = 1000. The circle and line effects grow while the
	/// high-score label counts up. Then particles, a sound and a 0.3 s fade of both effects follow.
	/// </summary>
	IEnumerator GameOverPageAni()
	{
		yield return new WaitForSeconds(0.8f);
		
		m_gameResultTweenPosition = m_gameResult.AddComponent<TweenPosition>();
		m_gameResultTweenPosition.from = new Vector3(0, 0, 0);
		m_gameResultTweenPosition.to = new Vector3(270, 0, 0);
		m_gameResultTweenPosition.duration = 0.3f;
		
		yield return new WaitForSeconds(0.8f);
		
		m_highScoreTweenPosition = m_highScore.AddComponent<TweenPosition>();
		m_highScoreTweenPosition.from = new Vector3(-320, 1000, 0);
		m_highScoreTweenPosition.to = new Vector3(-320, 0, 0);
		m_highScoreTweenPosition.duration = 0.5f;
		
		yield return new WaitForSeconds(0.5f);
		
		m_scoreEffectCircleTweenScale = m_scoreEffectCircle.AddComponent<TweenScale>();
		m_scoreEffectCircleTweenScale.from = new Vector3(0f, 0f, 1f);
		m_scoreEffectCircleTweenScale.to = new Vector3(362f, 189f, 1f);
		m_scoreEffectCircleTweenScale.duration = 0.5f;
		
		m_scoreEffectLineTweenScale = m_scoreEffectLine.AddComponent<TweenScale>();
		m_scoreEffectLineTweenScale.from = new Vector3(0f, 0f, 1f);
		m_scoreEffectLineTweenScale.to = new Vector3(617f, 4f, 1f);
		m_scoreEffectLineTweenScale.duration = 0.5f;
		
		StartCoroutine(SetIntCountLabel(m_highScoreCountLabel, ScoreManager.Instance.GetGameScore()+ScoreManager.Instance.GetBonusScore()));
		
		yield return new WaitForSeconds(0.5f);
		
		// A fresh copy of the particle prefab is instantiated under m_highScoreParticlePos each
		// time this runs.
		NGUITools.AddChild(m_highScoreParticlePos, m_highScoreParticle);
		
		SoundManager.Instance.PlayEffectSound(SoundManager.EFFECTLIST.HIGH_SCORE, 1f, 1f);
		
		m_scoreEffectCircleTweenAlpha = m_scoreEffectCircle.AddComponent<TweenAlpha>();
		m_scoreEffectCircleTweenAlpha.from = 1;
		m_scoreEffectCircleTweenAlpha.to = 0;
		m_scoreEffectCircleTweenAlpha.duration = 0.3f;
		
		m_scoreEffectLineTweenAlpha = m_scoreEffectLine.AddComponent<TweenAlpha>();
		m_scoreEffectLineTweenAlpha.from = 1;
		m_scoreEffectLineTweenAlpha.to = 0;
		m_scoreEffectLineTweenAlpha.duration = 0.3f;
	}
	
	
	public void SceneLoad()
	{
		UIController.SetLoadingProgress(1f);
	}
	
	/// <summary>
	/// Returns to the lobby and sets the menu state; when GameCount is a multiple of 3 it also
	/// loads an interstitial ad.
	/// </summary>
	void CallMainMenu()
	{
		UIController.SwitchScene(UIController.EUIScene.Lobby);
		GameManager.Instance.currState = GameManager.gameState.MENU;
		
		if (DataManager.Instance.GameCount % 3 == 0) {
			AdlibPlugin.LoadInterstitialAd();
		}
		
		SoundManager.Instance.PlayBGM(SoundManager.BGMLIST.SCORE, false, true, 1f);
		SoundManager.Instance.PlayBGM(SoundManager.BGMLIST.INTRO, true, true, 0.6f);
		
		// Each tween an earlier sequence added is reset when present and then destroyed, so the
		// next game-over adds fresh components instead of stacking more onto the same objects.
		if(m_gameResultTweenPosition!=null)
			m_gameResultTweenPosition.Reset();
		Destroy(m_gameResultTweenPosition);
		if(m_highScoreTweenPosition!=null)
			m_highScoreTweenPosition.Reset();
		Destroy(m_highScoreTweenPosition);
		if(m_gameResultTweenScale!=null)
			m_gameResultTweenScale.Reset();
		Destroy(m_gameResultTweenScale);
		if(m_scoreEffectCircleTweenScale!=null)
			m_scoreEffectCircleTweenScale.Reset();
		Destroy(m_scoreEffectCircleTweenScale);
		if(m_scoreEffectLineTweenScale!=null)
			m_scoreEffectLineTweenScale.Reset();
		Destroy(m_scoreEffectLineTweenScale);
		if(m_scoreEffectCircleTweenAlpha!=null)
			m_scoreEffectCircleTweenAlpha.Reset();
		Destroy(m_scoreEffectCircleTweenAlpha);
		if(m_scoreEffectLineTweenAlpha!=null)
			m_scoreEffectLineTweenAlpha.Reset();
		Destroy(m_scoreEffectLineTweenAlpha);
		
		if(m_levelUpEffectSpriteTweenScale!=null)
			m_levelUpEffectSpriteTweenScale.Reset();
		Destroy(m_levelUpEffectSpriteTweenScale);
		
		if(m_levelUpEffectSpriteTweenAlpha!=null)
			m_levelUpEffectSpriteTweenAlpha.Reset();
		Destroy(m_levelUpEffectSpriteTweenAlpha);
	}
	
	/// <summary>
	/// Sets the menu state and switches music without changing scene here; the intro track is
	/// started and its volume set to 0.6.
	/// </summary>
	void CallChoose()
	{
		GameManager.Instance.currState = GameManager.gameState.MENU;
		SoundManager.Instance.PlayBGM(SoundManager.BGMLIST.SCORE, false, true, 1f);
		SoundManager.Instance.PlayBGM(SoundManager.BGMLIST.INTRO, true, true, 1f);
		SoundManager.Instance.SetBGMVolume(SoundManager.BGMLIST.INTRO, 0.6f, 1f);
	}
	
	/// <summary>
	/// Plays the button sound for any result. Only OK calls the native rating, grants 5 wool and
	/// sets IsGameReview to 1, which stops the review offer in SetActivity(false).
	/// </summary>
	private void OkClickDelegate(UIPopupState state)
	{
		SoundManager.Instance.PlayEffectSound(SoundManager.EFFECTLIST.BUTTON, 1f, 1f);
		if (state == UIPopupState.OK) {
            NativeExtention.Instance.Rating();
			DataManager.Instance.myWool.Value += 5;
			DataManager.Instance.IsGameReview = 1;
		} 
	}
}
