/*
 * Keeps one AudioSource per background track and per sound effect on its own game object, picked
 * by enum value, and plays, stops, mutes and adjusts them by that index. Access goes through a
 * lazily found or created singleton that is cleared on quit. Start builds the sources, then
 * applies the saved switches from DataManager, where 0 means muted. The clip arrays must be filled
 * in the same order as the enums.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour 
{
	const int bgmMax = 6;
	const int effectMax = 24;

	private static SoundManager _instance = null;
	public static SoundManager Instance {
		get {
			if(_instance == null)
			{	
				// Reuses any SoundManager already in the scene, and only creates a new object
				// named gameManager when none is found.
				_instance = FindObjectOfType(typeof(SoundManager) ) as SoundManager;
				
				if(_instance == null)
				{	
					var singleton = new GameObject("gameManager");
					_instance = singleton.AddComponent<SoundManager>();

				}
			}
			
			return _instance; 
		}
	}
	
	public void OnApplicationQuit()
	{
		_instance = null;
	}
	
	[System.NonSerialized]
	public bool m_isBGMSoundPlay = true;
	[System.NonSerialized]
	public bool m_isEffectSoundPlay = true;

	public enum BGMLIST
	{
		INTRO=0,
		SELECT,
		HOWLING,
		INGAME,
		SCORE,
		HELGI
	}

	public enum EFFECTLIST
	{
		HIT=0,
		SHOOT,
		BOMB,
		DOG,
		SHEEP_BABY,
		SHEEP_MOM,
		SHEEP_DAD,
		WOLF_DIE,
		BOSSWOLF_DIE,
		RELOAD,
		SHEEP_BACK,
		BUTTON,
		COIN_DROP,
		PET_SKILL,
		FOX_DEAD,
		ITEM_BULLET,
		ITEM_WHISTLE,
		ITEM_POWERUP,
		ITEM_RADIO,
		PET_WAKEUP,
		SHEEP_PLUS,
		UPGRADE,
		HIGH_SCORE,
		LEVEL_UP
	}

	/// <summary>
	/// Index i holds the source for enum value i, so BGMLIST must keep bgmMax members and
	/// EFFECTLIST must keep effectMax members.
	/// </summary>
	AudioSource[] bgmSources = new AudioSource[bgmMax];
	AudioSource[] effectSources = new AudioSource[effectMax];

	public AudioClip[] bgmClips = new AudioClip[bgmMax];
	public AudioClip[] effectClips = new AudioClip[effectMax];
	

	void Start () 
	{
		// The sources must exist before the mute calls below set their mute flags.
		InitSound();

		if(DataManager.Instance.swBGM == 0)
		{
			Instance.MuteBgmSwitch(true);
			Instance.m_isBGMSoundPlay = false;
		}
		else
		{
			Instance.MuteBgmSwitch(false);
			Instance.m_isBGMSoundPlay = true;
		}

		if(DataManager.Instance.swEffSound == 0)
		{
			Instance.MuteEffSwitch(true);
			Instance.m_isEffectSoundPlay = false;
		}
		else
		{
			Instance.MuteEffSwitch(false);
			Instance.m_isEffectSoundPlay = true;
		}
	}

	void InitSound()
	{
		for(int i = 0; i < bgmMax; i++)
		{
			// Each call adds another AudioSource component, so InitSound must run only once per
			// object.
			bgmSources[i] = gameObject.AddComponent("AudioSource") as AudioSource;
			
			bgmSources[i].clip = bgmClips[i];
			bgmSources[i].loop = true;
			bgmSources[i].playOnAwake = false;
			bgmSources[i].rolloffMode = AudioRolloffMode.Linear;

		}

		for(int i = 0; i < effectMax; i++)
		{
			effectSources[i] = gameObject.AddComponent("AudioSource") as AudioSource;

			effectSources[i].clip = effectClips[i];
			effectSources[i].playOnAwake = false;
			effectSources[i].rolloffMode = AudioRolloffMode.Linear; 
		}
	}
	
	public void PlayBGM(BGMLIST _item, bool _onOff, bool _bLoop, float _volumeScale = 1.0f)
    {
		if(_onOff)
		{
			if(bgmSources[(int)_item].isPlaying)
            {
				bgmSources[(int)_item].Stop();
			}

            // Looping playback sets the source's own volume, while one-shot playback passes the
            // scale to PlayOneShot and leaves the source volume as it was.
            if (_bLoop)
            {
                bgmSources[(int)_item].loop = true;
                bgmSources[(int)_item].Play();
                bgmSources[(int)_item].volume = _volumeScale;
            }
            else
            {
                bgmSources[(int)_item].loop = false;
                bgmSources[(int)_item].PlayOneShot(bgmClips[(int)_item], _volumeScale);
            }
		}
		else
		{
			bgmSources[(int)_item].loop = false;
			bgmSources[(int)_item].Stop();
		}
	}

	public bool IsBGMPlaying(BGMLIST _item)
	{
		return bgmSources[(int)_item].isPlaying;
	}

	public void SetBGMVolume(BGMLIST _item, float _volumeScale, float _pitch = 1.0f)
	{
		bgmSources[(int)_item].volume = _volumeScale;
		bgmSources[(int)_item].pitch = _pitch;
	}

	public void PlayEffectSound(EFFECTLIST _item, float _volumeScale = 1.0f, float _pitch = 1.0f)
	{
		// Pitch is set after PlayOneShot and applies to the whole source, including the sound just
		// started.
		effectSources[(int)_item].PlayOneShot(effectClips[(int)_item], _volumeScale);
		effectSources[(int)_item].pitch = _pitch;
	}

	/// <summary>
	/// Mutes or unmutes both groups at once without updating m_isBGMSoundPlay or
	/// m_isEffectSoundPlay.
	/// </summary>
	public void MuteSwitch(bool _onOff)
	{
		for(int i = 0; i < bgmMax; i++)
		{
			bgmSources[i].mute = _onOff;
		}

		for(int i = 0; i < effectMax; i++)
		{
			effectSources[i].mute = _onOff;
		}
	}

	public void MuteBgmSwitch(bool _sw)
	{
		for(int i = 0; i < bgmMax; i++)
		{
			bgmSources[i].mute = _sw;
		}
	}

	public void MuteEffSwitch(bool _sw)
	{
		for(int i = 0; i < effectMax; i++)
		{
			effectSources[i].mute = _sw;
		}
	}
}
