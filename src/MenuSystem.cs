/*
 * Runs the main menu. On start it fades in from white, sets the label text, settles the UI
 * language and plays menu music. Its button handlers switch the language, open a web page, or fade
 * to white before starting the first level or quitting. The fade calls back OnNewGame or OnExit by
 * message once the screen is fully white.
 */
using UnityEngine;

public class MenuSystem : MonoBehaviour {

    public UILabel Version;

	void Start ()
    {        
        EasyFader.instanceStartFadeOut(Color.white, 0.1f);

        Version.text = "Ver: 1.04";

        // On first launch the language follows the device: Russian or Ukrainian gives "Russia" and
        // anything else gives "English". A flag is then saved so that later launches read the
        // stored choice instead.
        if (PlayerPrefs.GetInt("SystemLanguage", 0) == 0)
        {
            if (Application.systemLanguage == SystemLanguage.Russian ||
                           Application.systemLanguage == SystemLanguage.Ukrainian)            
                Localization.language = "Russia";            
            else            
                Localization.language = "English";                     
            
            PlayerPrefs.SetInt("SystemLanguage", 1);
            PlayerPrefs.SetString("Language", Localization.language);
        }
        else        
            Localization.language = PlayerPrefs.GetString("Language");

        AudioController.Play("MenuMusic");
	}

    public void OnSelectLanguage()
    {
        if (Localization.language == "Russia")
            Localization.language = "English";
        else
            Localization.language = "Russia";

        PlayerPrefs.SetString("Language", Localization.language);
    }

    public void OnOfficialSite()
    {
        Application.OpenURL("http://gamestudio.example/index.html");
    }

    public void OnClickNewGame()
    {      
        // At a speed of 0.2 the fade takes about five seconds to reach full white. It then sends
        // OnNewGame to this object, while the music fades out over 1.5 s.
        EasyFader.FadeIn(Color.white, .2f, "OnNewGame", gameObject);

        AudioController.StopAll(1.5f);
    }
    void OnNewGame()
    {
        Application.LoadLevel("Level1");
    }

    public void OnClickExit()
    {       
        AudioController.StopAll(2f);
        // Music stops over 2 s while the 0.3-speed fade runs; OnExit quits once the screen is full
        // white.
        EasyFader.FadeIn(Color.white, 0.3f, "OnExit", gameObject);
    }
    void OnExit()
    {
        Application.Quit();
    }
}
