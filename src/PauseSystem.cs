/*
 * Drives pausing, slow motion and look sensitivity during play. Start fades in from white, starts
 * the music playlist, loads the saved language and applies the saved sensitivity. Update polls
 * touch buttons to toggle pause and slow motion and, in the Game state, eases the time scale.
 * Pausing shows an ad banner and cross-fades the pause and gameplay panels. Reset and exit fade to
 * white, and the fader then sends back a message that loads a scene.
 */
using UnityEngine;

public class PauseSystem : MonoBehaviour {
    public enum SelectList {
        Game,
        Pause,
        Options,
    }
    public SelectList Select;

    public GameObject p_Gameplay;
    public GameObject p_Pause;

    public UICenterOnChild Sensitivity_X_Scroll;
    public UICenterOnChild Sensitivity_Y_Scroll;


    public GameObject SlowMotionScreen;

    bool isSlowMotion;

    public float SlowTime = 0.2f;
    public float SlowFadeSpeed = 0.2f;

    /// <summary>
    /// Set in Start. OnSlowMotion is static and reads this field, so it must not run before Start.
    /// </summary>
    public static PauseSystem instance;
    void Awake()
    {        
        // In the Windows editor, loads the AudioToolkit prefab from Resources when no object with
        // that name is in the scene.
        if (Application.platform == RuntimePlatform.WindowsEditor &&
              GameObject.Find("AudioToolkit") == null)
            Instantiate(Resources.Load("AudioToolkit", typeof(GameObject)));
    }

	void Start ()
    {
        instance = this;
        EasyFader.instanceStartFadeOut(Color.white, 0.1f);

        AudioController.PlayMusicPlaylist();
        Localization.language = PlayerPrefs.GetString("Language");
        OnStartOptions();
       
	}
    void OnEnable()
    {
        // OnSaveSensitivity runs whenever either picker finishes centering. The matching removal
        // in OnDisable stops a disabled menu from saving.
        Sensitivity_X_Scroll.onFinished += OnSaveSensitivity;
        Sensitivity_Y_Scroll.onFinished += OnSaveSensitivity;
    }
    void OnDisable()
    {
        Sensitivity_X_Scroll.onFinished -= OnSaveSensitivity;
        Sensitivity_Y_Scroll.onFinished -= OnSaveSensitivity;
    }
    void OnStartOptions()
    {
        // Picker children are named by number, and the saved step (default 4) chooses which child
        // is centered.
        Sensitivity_X_Scroll.CenterOn(Sensitivity_X_Scroll.transform.FindChild(PlayerPrefs.GetInt("SensitivityX", 4).ToString()));
        Sensitivity_Y_Scroll.CenterOn(Sensitivity_Y_Scroll.transform.FindChild(PlayerPrefs.GetInt("SensitivityY", 4).ToString()));

        // A saved step n becomes a sensitivity of 2n - 1; for example, the default 4 gives 7.
        FPTouchController.SetSensitivity(PlayerPrefs.GetInt("SensitivityX", 4) * 2 - 1, PlayerPrefs.GetInt("SensitivityY", 4) * 2 - 1);

    }
    void OnSaveSensitivity()
    {        
        // The name of the centered child is parsed as the new step, so every child name must be an
        // integer.
        PlayerPrefs.SetInt("SensitivityX", int.Parse(Sensitivity_X_Scroll.centeredObject.name));
        PlayerPrefs.SetInt("SensitivityY", int.Parse(Sensitivity_Y_Scroll.centeredObject.name));

        FPTouchController.SetSensitivity(PlayerPrefs.GetInt("SensitivityX", 4) * 2 - 1,PlayerPrefs.GetInt("SensitivityY", 4) * 2 - 1);
    }

    void Update()
    {
        if (bTouch.GetTouchDown("Pause"))
            OnPause();

        if (bTouch.GetTouchUpState2("SlowMotion"))
            OnSlowMotion(!isSlowMotion);

        // Only in the Game state is the time scale eased, toward SlowTime (0.2 by default) or
        // toward 1, at SlowFadeSpeed.
        if (Select == SelectList.Game)
        {
            if (isSlowMotion)
                vp_TimeUtility.FadeTimeScale(SlowTime, SlowFadeSpeed);
            else
                vp_TimeUtility.FadeTimeScale(1f, SlowFadeSpeed);
        }
    }

    /// <summary>
    /// Toggles between Game and Pause. In the Options state nothing happens.
    /// </summary>
    void OnPause()
    {
        if (Select == SelectList.Game)
        {
            AdsSystem.ShowBanner();

            TweenAlpha.Begin(p_Pause, 1, 1);
            TweenAlpha.Begin(p_Gameplay, 1, 0);
            Select = SelectList.Pause;

            vp_TimeUtility.Paused = true;
        }
        else if (Select == SelectList.Pause)
        {           
            AdsSystem.HideBanner();

            TweenAlpha.Begin(p_Pause, 1, 0);
            TweenAlpha.Begin(p_Gameplay, 1, 1);
            Select = SelectList.Game;
            vp_TimeUtility.Paused = false;
        }
    }

    void OnResumeClick()
    {
        TweenAlpha.Begin(p_Pause, 1, 0);
        TweenAlpha.Begin(p_Gameplay, 1, 1);
        Select = SelectList.Game;
        vp_TimeUtility.Paused = false;

        AdsSystem.HideBanner(); 
    }
    /// <summary>
    /// Acts only from Pause. It resumes first, clears slow motion and fades to white, and the
    /// fader's OnResetLevel message reloads the current scene.
    /// </summary>
    void OnResetClick()
    {       
        if (Select == SelectList.Pause)
        {  
            OnResumeClick();
            isSlowMotion = false;
            EasyFader.FadeIn(Color.white, .4f, "OnResetLevel", gameObject);

            AudioController.StopAll(1.5f);
            AdsSystem.HideBanner(); 
        }

    }
    void OnResetLevel()
    {
        isSlowMotion = false;
        Application.LoadLevel(Application.loadedLevelName);
    }
    void OnExitClick()
    {
        if (Select == SelectList.Pause)
        {             
            OnResumeClick();
            isSlowMotion = false;
            EasyFader.FadeIn(Color.white, .4f, "OnExitMenu", gameObject);

            AudioController.StopAll(1.5f);
            AdsSystem.HideBanner();
        }

    }

    void OnExitMenu()
    {
        isSlowMotion = false;
        Application.LoadLevel("Menu");
    }

    public static void OnSlowMotion(bool slowmotion)
    {
        instance.isSlowMotion = slowmotion;

        if (instance.isSlowMotion)
            TweenAlpha.Begin(instance.SlowMotionScreen,instance.SlowFadeSpeed,0.235f);
        else
            TweenAlpha.Begin(instance.SlowMotionScreen, instance.SlowFadeSpeed, 0);
    }

}
