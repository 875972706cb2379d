/*
 * Counts play time while the game is in the GAME state. It turns that time into the current level,
 * a wave change every 30 seconds, and respawn flags on GameManager. A caller sets bStart to
 * restart the clock, and the next Update takes Time.time as the start. The rounded seconds also
 * fill the minute and second display fields.
 */
using UnityEngine;

public class TimerScript : MonoBehaviour {

    /// <summary>
    /// Seconds per wave. The level goes up by one for each full 30 seconds, so 61 seconds gives
    /// level 3.
    /// </summary>
    const int _waveTime = 30;
    private static TimerScript _instance;

    private float startTime;
    private float pastSeconds;

    public int roundedRestSeconds;
    public int displaySeconds;
    public int displayMinutes;

    public bool bStart;
    private bool bChangeWave;

    /// <summary>
    /// Finds the scene's TimerScript once, or creates a GameObject named Timer that holds one if
    /// none exists.
    /// </summary>
    public static TimerScript Instance {
        get {
            if( _instance == null ){
                _instance = FindObjectOfType(typeof( TimerScript )) as TimerScript;
                if( _instance == null ){
                    _instance = new GameObject("Timer").AddComponent<TimerScript>();
                }
            }
            return _instance;
        }
    }

    public void OnApplicationQuit() {

        _instance = null;
    }
   
    void Start() 
    {
        bStart = false;
        bChangeWave = false;
        pastSeconds = 0.0f;
    }

    void Update() 
    {
        if( bStart == true ) {
            startTime = Time.time;
            bStart = false;
        }

        if( GameManager.Instance.currState == GameManager.gameState.GAME ) {

            pastSeconds = Time.time - startTime;
                
            // This check reads roundedRestSeconds before it is updated below, so it uses last
            // frame's second. At second 0 it also fires when the game starts, provided no fox is
            // alive or regenerating.
            if( roundedRestSeconds % 10 == 0 
                && GameManager.Instance.bFoxRegen == false
                && GameManager.Instance.bFoxLive == false ) {

                GameManager.Instance.bFoxRegen = true;
            }

            roundedRestSeconds = Mathf.CeilToInt(pastSeconds);
            GameManager.Instance.currLevel = (roundedRestSeconds / _waveTime) + 1;

            // bChangeWave lets each boundary trigger once. It stays true through every frame of
            // second 30 and is cleared at second 31.
            if( roundedRestSeconds != 0 && roundedRestSeconds % _waveTime == 0 
                && bChangeWave == false ) {

                UIGameController.Instance.ChangeWaveAnimation();
                SoundManager.Instance.PlayBGM( SoundManager.BGMLIST.HOWLING, true, false );
                GameManager.Instance.ResetEnemyGenSpeed();

                bChangeWave = true;

            } else if( roundedRestSeconds % _waveTime != 0 && bChangeWave == true ) {
                bChangeWave = false;
            }
                

            // Only one flag can be set per frame. Level 9 starts at 240 seconds, so the boss flag
            // needs a second divisible by 9 but not by 7 or 5, for example 243.
            if( GameManager.Instance.currLevel > 5 && roundedRestSeconds % 7 == 0 ) {
                GameManager.Instance.bRespwanGili = true;

            } else if( GameManager.Instance.currLevel > 3 && roundedRestSeconds % 5 == 0 ) {
                GameManager.Instance.bRespwanSheepWolf = true;

            } else if( GameManager.Instance.currLevel > 8 && roundedRestSeconds % 9 == 0 ) {
                GameManager.Instance.bRespwanBoss = true;
            }

            displaySeconds = roundedRestSeconds % 60;
            displayMinutes = roundedRestSeconds / 60;
        }      
    }
}
