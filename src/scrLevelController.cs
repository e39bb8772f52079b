using UnityEngine;

public class scrLevelController : MonoBehaviour
{
	
	public AudioClip adcGameMusic;
	public AudioClip adcMenuMusic;
	[HideInInspector]
	public int[] intLevels;
	[HideInInspector]
	public int intCurrentLevelIndex;
	[HideInInspector]
	public bool bolInGame;
	
	private scrGUI_LanguageManager lnkGUI_LanguageManager;
	
	public int intAllLevels;
	public int intCurrentSelectionScreen;
	public int intCurrentWorld;
	
	public int intCurrentResolution;
	/// <summary>
	/// Counts usable rows: 10 for the list, raised to 11 once row 10 is filled.
	/// </summary>
	public int intMaxResolutionIndex = 10;
	/// <summary>
	/// Rows 0 to 9 hold the listed sizes, row 10 is kept for an unlisted screen; columns 0 and 1
	/// are width and height.
	/// </summary>
	public int[,] intResolution = new int[11,11];
	
	public int intCurrentLanguage;
	
	public int intCurrentQuality;
	
	public bool bolSettingsSound;
	public bool bolSettingsVibration;
	
	/// <summary>
	/// Persists across scenes, so settings and music survive every LoadLevel.
	/// </summary>
	void Awake ()
	{
		
		//it will not be reset when next level will be loaded
		DontDestroyOnLoad(this);
		// limiting frames/sec to 60 in any case
		Application.targetFrameRate = 60;
		
		//getting of links to some components
		lnkGUI_LanguageManager = Camera.main.gameObject.GetComponent<scrGUI_LanguageManager>();
		
		VideoInit();
		//correct array init
		intLevels = new int [intAllLevels];
		
		//getting current settings if it exist
		intCurrentQuality = QualitySettings.GetQualityLevel();
		// Needs a main camera carrying scrGUI_LanguageManager when this Awake runs.
		intCurrentLanguage = lnkGUI_LanguageManager.intCurrentLanguage;
		
		//set 1 if it's first start or takes current value else
		if (PlayerPrefs.HasKey("SoundSettings")) {
			// Any stored value other than 0 counts as sound on.
			if (PlayerPrefs.GetInt("SoundSettings") == 0) {
				bolSettingsSound = false;
			} else {
				bolSettingsSound = true;
			}
		} else {
			// First run stores 1, so sound defaults to on.
			PlayerPrefs.SetInt("SoundSettings", 1);
			bolSettingsSound = true;
			PlayerPrefs.Save();
		}
		
		//set 1 if it's first start or takes current value else
		//vibrations is in effects only if a player is using mobile device
		if (SystemInfo.deviceType == DeviceType.Handheld) {
			if (PlayerPrefs.HasKey("VibrationSettings")) {
				if (PlayerPrefs.GetInt("VibrationSettings") == 0) {
					bolSettingsVibration = false;
				} else {
					bolSettingsVibration = true;
				}
			} else {
				PlayerPrefs.SetInt("VibrationSettings", 1);
				bolSettingsVibration = true;
				PlayerPrefs.Save();
			}
		} else {
			// Off on other devices whatever is stored; the key is not written here.
			bolSettingsVibration = false;
		}
		//setting starting values of array of levsl status (open/close)
		for (int intIndex = 0; intIndex < intAllLevels; intIndex++) {
			// Level status keys are the bare index strings "0", "1" and so on; a missing key is
			// created as 0.
			if (PlayerPrefs.HasKey(intIndex.ToString())) {
				intLevels[intIndex] = PlayerPrefs.GetInt(intIndex.ToString());
			} else {
				PlayerPrefs.SetInt(intIndex.ToString(), 0);
				intLevels[intIndex] = 0;
				PlayerPrefs.Save();
			}
		}
	}
	
	/* method checks screen resolution and forces to set correct one */
	private void VideoInit() {
		
		//resolutions that are used in game and for which i have to prepare screens
		intResolution[0,0] = 854; intResolution[0,1] = 480;
		intResolution[1,0] = 1024; intResolution[1,1] = 576;
		intResolution[2,0] = 1024; intResolution[2,1] = 768;
		intResolution[3,0] = 1280; intResolution[3,1] = 720;
		intResolution[4,0] = 1280; intResolution[4,1] = 768;
		intResolution[5,0] = 1280; intResolution[5,1] = 960;
		intResolution[6,0] = 1366; intResolution[6,1] = 768;
		intResolution[7,0] = 1440; intResolution[7,1] = 900;
		intResolution[8,0] = 1600; intResolution[8,1] = 900;
		intResolution[9,0] = 1920; intResolution[9,1] = 1080;
		
		//definition of what resolution is used and if its not from list, then adding new one to the end of list
		if (Screen.width == intResolution[0,0] && Screen.height == intResolution[0,1]) {
			intCurrentResolution = 0;
		} else if (Screen.width == intResolution[1,0] && Screen.height == intResolution[1,1]) {
			intCurrentResolution = 1;
		} else if (Screen.width == intResolution[2,0] && Screen.height == intResolution[2,1]) {
			intCurrentResolution = 2;
		} else if (Screen.width == intResolution[3,0] && Screen.height == intResolution[3,1]) {
			intCurrentResolution = 3;
		} else if (Screen.width == intResolution[4,0] && Screen.height == intResolution[4,1]) {
			intCurrentResolution = 4;
		} else if (Screen.width == intResolution[5,0] && Screen.height == intResolution[5,1]) {
			intCurrentResolution = 5;
		} else if (Screen.width == intResolution[6,0] && Screen.height == intResolution[6,1]) {
			intCurrentResolution = 6;
		} else if (Screen.width == intResolution[7,0] && Screen.height == intResolution[7,1]) {
			intCurrentResolution = 7;
		} else if (Screen.width == intResolution[8,0] && Screen.height == intResolution[8,1]) {
			intCurrentResolution = 8;
		} else if (Screen.width == intResolution[9,0] && Screen.height == intResolution[9,1]) {
			intCurrentResolution = 9;
		} else {
			// else the current screen values are added to the end of the resolutions list
			intResolution[10,0] = Screen.width;
			intResolution[10,1] = Screen.height;
			intCurrentResolution = 10;
			intMaxResolutionIndex = 11;
		}
		// Keeps the current fullscreen mode; for an unlisted screen this re-applies its own size.
		Screen.SetResolution(intResolution[intCurrentResolution,0], intResolution[intCurrentResolution,1], Screen.fullScreen);
	}
	
	void Start ()
	{
		// Loads the menu right after startup.
		Application.LoadLevel("scnMenu");
	}
	
	void Update ()
	{
	// When nothing is playing, the clip matching bolInGame is started, so a finished clip restarts
	// and the music loops.
	if (bolSettingsSound) {
		if (!bolInGame) {
			// menu music is playing
			audio.clip = adcMenuMusic;
			if (!audio.isPlaying) {
				audio.Stop();
				audio.Play();
			}
		} else {
			//game music is playing
			audio.clip = adcGameMusic;
			if (!audio.isPlaying) {
				audio.Stop();
				audio.Play();
			}
		}
	} else {
		// Turning sound off stops the music at once.
		if (audio.isPlaying) {
			audio.Stop();
		}
	}
	}
}
