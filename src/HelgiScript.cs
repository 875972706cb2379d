/*
 * Flies a helicopter toward GameManager's heliStop while fading its sound in. It then hovers and
 * raises bDropSWAT and GameManager.bHelgiStop, unless radio mode is on or no SWAT remain. Once
 * bGone is true (set here when currSWATNum reaches zero), it turns toward heliDestroy, fades its
 * sound out and destroys itself on arrival. It also destroys itself on GAMEOVER or MENU and is
 * muted during PAUSE.
 */
using UnityEngine;

public class HelgiScript : MonoBehaviour {
	public float helgiSpeed;
	private float varVolume;
	private Vector3 moveDir ;
	private Vector3 moveDir2 ;
	
	private Transform helgiStop;
	private Transform helgiDestroy;
	
	public bool bShow;
	public bool bGone;
	public bool bDropSWAT;
	
	private bool bGo;  //true: after show, it goes back
	
	private AudioSource m_helgiSound;


	// Use this for initialization
	void Start () {
		varVolume=0.0f;
		helgiStop=GameManager.Instance.heliStop;
		helgiDestroy=GameManager.Instance.heliDestroy;
		// Both directions are normalized, so the speed on each leg equals helgiSpeed. Start needs
		// GameManager's heliStop and heliDestroy to be set.
		moveDir=(helgiStop.position-transform.position).normalized;
		moveDir2=(helgiDestroy.position-helgiStop.position).normalized;
		rigidbody.velocity=moveDir*helgiSpeed;
		m_helgiSound=((AudioSource)transform.GetComponent("AudioSource"));
		m_helgiSound.volume=varVolume;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameManager.Instance.currSWATNum==0){ //die
			bGone=true;
			GameManager.Instance.bHelgiStop=false;
		}
		if(bShow==false){
			// Arrival is tested on x only, so the flight path must run toward decreasing x.
			if(transform.position.x<=helgiStop.transform.position.x){
				// In radio mode, or with no SWAT left, the helicopter counts as shown but keeps
				// its velocity and drops nobody.
				if(GameManager.Instance.bOnRadioMode || GameManager.Instance.currSWATNum==0){
					bShow=true;
				}
                else{
                    rigidbody.velocity = Vector3.zero;
                    bShow = true;
                    bDropSWAT = true;
                    GameManager.Instance.bHelgiStop = true;
                }
			}
			else{
				if(varVolume<1.0f){
					// Volume rises by 0.01 per frame, reaching full in about 100 frames.
					varVolume+=0.01f;
					m_helgiSound.volume=varVolume;
				}
			}
		}
		else{
			if(bGone){
				if(transform.position.x<=helgiDestroy.transform.position.x){
					Destroy(this.gameObject);
				}
				else{
					// bGo makes the change of direction happen only once. Later frames only lower
					// the volume by 0.005, about 200 frames to silence.
					if(bGo==false){
						rigidbody.velocity=moveDir2*helgiSpeed;
						bGo=true;
					}
					else{
						if(varVolume>0f){
							varVolume-=0.005f;
							((AudioSource)transform.GetComponent("AudioSource")).volume=varVolume;
						}
					}
				}
			}
		}
		
		//GameOver
		if(GameManager.Instance.currState==GameManager.gameState.GAMEOVER 
            || GameManager.Instance.currState==GameManager.gameState.MENU )
        {
			// Clears bHelgiStop before destroying, so the flag does not stay set after the
			// helicopter is gone.
			GameManager.Instance.bHelgiStop=false;
			Destroy(this.gameObject);
		}

		if (GameManager.Instance.currState == GameManager.gameState.PAUSE)
		{
			m_helgiSound.mute = true;
		}
		else{
			m_helgiSound.mute=false;
		}
	}


}
