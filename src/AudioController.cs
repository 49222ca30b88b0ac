/*
 * Plays the game's music and sound effects through one AudioSource per clip, all added to this
 * component's GameObject in Awake. Each source gets a fixed base volume there. soundOn restores
 * those same values and soundOff sets them to 0, while musicOn and musicOff change only the
 * background track. Engine clips are looping sources addressed by index, with per-index play, stop
 * and pitch control. The play methods rely on Awake having created the sources first.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {
	public AudioClip _ACMusicBackground;
	public AudioClip _ACSFXButtonClick;
	public AudioClip _ACSFXLevelComplete;
	public AudioClip _ACSFXAchievement;
	public AudioClip _ACSFXDie;
	public AudioClip _ACSFXJump;
	public AudioClip[] _ACSFXEngine = new AudioClip[5];
	public AudioClip _ACSFXSwitchGear;
	public AudioClip _ACSFXHitBanner;
	public AudioClip _ACSFXNearPass; 
	public AudioClip _ACSFXBrake;
	public AudioClip _ACSFXCountCoin;
	public AudioClip[] _ACSFXTimeCounter = new AudioClip[2];
	private AudioSource _ASMusicBackground;
	private AudioSource _ASSFXButtonClick;
	private AudioSource _ASSFXLevelComplete;
	private AudioSource _ASSFXAchievement;
	private AudioSource _ASSFXDie;
	private AudioSource _ASSFXJump;
	private AudioSource[] _ASSFXEngine = new AudioSource[5];
	private AudioSource _ASSFXSwitchGear;
	private AudioSource _ASSFXHitBanner;
	private AudioSource _ASSFXNearPass;
	private AudioSource _ASSFXBrake;
	private AudioSource _ASSFXCountCoin;
	private AudioSource[] _ASSFXTimeCounter = new AudioSource[2];

	/// <summary>
	/// Set by Awake on every instance that wakes, so the last one to wake is what Instance returns.
	/// </summary>
	private static AudioController _Instance;
	
	public static AudioController Instance
	{
		get
		{
			if (_Instance == null)
			{
				_Instance = FindObjectOfType(typeof(AudioController)) as AudioController;
				if (_Instance == null)
				{
					GameObject container = new GameObject("_AudioController");
					
					DontDestroyOnLoad(container);
					// AddComponent runs Awake at once, so this fallback also builds its sources,
					// but with no clips assigned they play nothing.
					_Instance = container.AddComponent<AudioController>();
				}
			}
			
			return _Instance;
		}
	}

	// Advised to use, to reduce unity framework to find more than once
	void Awake()
	{
		_Instance = this;
		DontDestroyOnLoad(_Instance.gameObject);
		
		_ASMusicBackground = gameObject.AddComponent<AudioSource>();
		_ASMusicBackground.clip = _ACMusicBackground;
		_ASMusicBackground.volume = 0.1f;
		_ASMusicBackground.loop = true;
		// Background music starts right away and loops; it is the only source played in Awake.
		_ASMusicBackground.Play();
		
		_ASSFXButtonClick = gameObject.AddComponent<AudioSource>();
		_ASSFXButtonClick.clip = _ACSFXButtonClick;
		_ASSFXButtonClick.volume = 1f;

		_ASSFXLevelComplete = gameObject.AddComponent<AudioSource>();
		_ASSFXLevelComplete.clip = _ACSFXLevelComplete;
		_ASSFXLevelComplete.volume = 1f;

		_ASSFXAchievement = gameObject.AddComponent<AudioSource>();
		_ASSFXAchievement.clip = _ACSFXAchievement;
		_ASSFXAchievement.volume = 1f;
		
		_ASSFXDie = gameObject.AddComponent<AudioSource>();
		_ASSFXDie.clip = _ACSFXDie;
		_ASSFXDie.volume = 1f;
		
		_ASSFXJump = gameObject.AddComponent<AudioSource>();
		_ASSFXJump.clip = _ACSFXJump;
		_ASSFXJump.volume = 0.2f;
		
		// The loop length comes from the source array (5), so _ACSFXEngine must keep at least 5
		// entries or indexing it throws.
		for (int i = 0; i < _ASSFXEngine.Length; i++)
		{
			_ASSFXEngine[i] = gameObject.AddComponent<AudioSource>();
			_ASSFXEngine[i].clip = _ACSFXEngine[i];
			_ASSFXEngine[i].loop = true;
			// Engine loops stay silent until playSFXEngine starts one.
			_ASSFXEngine[i].playOnAwake = false;
			_ASSFXEngine[i].volume = 1f;
		}
		
		_ASSFXSwitchGear = gameObject.AddComponent<AudioSource>();
		_ASSFXSwitchGear.clip = _ACSFXSwitchGear;
		_ASSFXSwitchGear.volume = 0.3f;

		_ASSFXHitBanner = gameObject.AddComponent<AudioSource>();
		_ASSFXHitBanner.clip = _ACSFXHitBanner;
		_ASSFXHitBanner.volume = 0.2f;

		_ASSFXNearPass = gameObject.AddComponent<AudioSource>();
		_ASSFXNearPass.clip = _ACSFXNearPass;
		_ASSFXNearPass.volume = 0.3f;
		
		_ASSFXBrake = gameObject.AddComponent<AudioSource>();
		_ASSFXBrake.clip = _ACSFXBrake;
		_ASSFXBrake.volume = 0.6f;
		
		_ASSFXCountCoin = gameObject.AddComponent<AudioSource>();
		_ASSFXCountCoin.clip = _ACSFXCountCoin;
		_ASSFXCountCoin.volume = 1f;
		
		// Likewise, _ACSFXTimeCounter needs at least 2 clips.
		for(int i=0; i<_ASSFXTimeCounter.Length; i++)
		{
			_ASSFXTimeCounter[i] = gameObject.AddComponent<AudioSource>();
			_ASSFXTimeCounter[i].clip = _ACSFXTimeCounter[i];
			_ASSFXTimeCounter[i].volume = 0.2f;
		}		
	}

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	// Music on
	public void musicOn()
	{
		// 0.1 matches the start volume in Awake, so turning music off and on returns it to its
		// original level.
		_ASMusicBackground.volume = 0.1f;
	}
	
	// Music off
	public void musicOff()
	{
		_ASMusicBackground.volume = 0;
	}
	
	// All sound on
	public void soundOn()
	{
		// These values mirror the ones set in Awake; a volume changed there must be changed here
		// too, or toggling sound would alter the mix.
		_ASSFXButtonClick.volume = 1f;
		_ASSFXLevelComplete.volume = 1f;
		_ASSFXAchievement.volume = 1f;
		_ASSFXDie.volume = 1f;
		_ASSFXJump.volume = 0.2f;
		
		for (int i = 0; i < _ASSFXEngine.Length; i++)
		{
			_ASSFXEngine[i].volume = 1f;
		}
		
		_ASSFXSwitchGear.volume = 0.3f;
		_ASSFXHitBanner.volume = 0.2f;
		_ASSFXNearPass.volume = 0.3f;
		_ASSFXBrake.volume = 0.6f;
		_ASSFXCountCoin.volume = 1f;
		
		for(int i=0; i<_ASSFXTimeCounter.Length; i++)
		{
			_ASSFXTimeCounter[i].volume = 0.2f;
		}		
	}
	
	// All sound off
	public void soundOff()
	{
		// Sources keep playing at volume 0, so a looping engine sound continues silently and is
		// heard again after soundOn.
		_ASSFXButtonClick.volume = 0;
		_ASSFXLevelComplete.volume = 0;
		_ASSFXAchievement.volume = 0;
		_ASSFXDie.volume = 0;
		_ASSFXJump.volume = 0;
		
		for (int i = 0; i < _ASSFXEngine.Length; i++)
		{
			_ASSFXEngine[i].volume = 0;
		}
		
		_ASSFXSwitchGear.volume = 0;
		_ASSFXHitBanner.volume = 0;
		_ASSFXNearPass.volume = 0;
		_ASSFXBrake.volume = 0;
		_ASSFXCountCoin.volume = 0;
		
		for(int i=0; i<_ASSFXTimeCounter.Length; i++)
		{
			_ASSFXTimeCounter[i].volume = 0;
		}		
	}

	public void playSFXButtonClick()
	{
		_ASSFXButtonClick.Play();
	}

	public void playLevelComplete()
	{
		_ASSFXLevelComplete.Play();
	}
	
	public void playAchievement()
	{
		_ASSFXAchievement.Play();
	}
	
	public void playSFXDie()
	{
		_ASSFXDie.Play();
	}
	
	public void playSFXJump()
	{
		_ASSFXJump.Play();
	}
	
	// Play the engine sound with specific engine stage
	public void playSFXEngine(int engineNum)
	{
		// Checking isPlaying lets callers invoke this every frame without restarting the loop from
		// its start.
		if (!_ASSFXEngine[engineNum].isPlaying)
			_ASSFXEngine[engineNum].Play();
	}
	
	// Stop the engine sound with specific engine stage
	public void stopSFXEngine(int engineNum)
	{
		_ASSFXEngine[engineNum].Stop();
	}
	
	// Set pitch of the engine sound with specific engine stage
	public void setPitchSFXEngine(int engineNum, float pitchValue)
	{
		// Pitch is held between 1 and 3: a request of 0.5 plays at 1, and 4.2 plays at 3.
		pitchValue = Mathf.Clamp(pitchValue, 1f, 3f);
		_ASSFXEngine[engineNum].pitch = pitchValue;
	}
	
	public void playSFXSwitchGear()
	{
		_ASSFXSwitchGear.Play();
	}

	public void playSFXHitBanner()
	{
		_ASSFXHitBanner.Play();
	}

	public void playSFXNearPass()
	{
		_ASSFXNearPass.Play();
	}

	public void playSFXBrake()
	{
		_ASSFXBrake.Play();
	}
	
	public void playCountCoin()
	{
		_ASSFXCountCoin.Play();
	}
	
	public void playTimeCount(int num)
	{
		// num indexes the two time-counter sources, so only 0 and 1 are valid.
		_ASSFXTimeCounter[num].Play();
	}
}
