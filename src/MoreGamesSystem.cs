/*
 * Turns a button into a link to a store page for the chosen GameList entry. Entries that have an
 * iOS page pick the iOS or Android page by platform at click time. Entries that have no iOS page
 * are dimmed and disabled on iPhone.
 */
using UnityEngine;

public class MoreGamesSystem : MonoBehaviour {
    public enum GameList
    {
        Cubedise,
        SlenderMan,
        TibersBox2,
        Portalize,        
    }

    public GameList Game;

    /// <summary>
    /// Stays true unless Start disables the button on iPhone.
    /// </summary>
    private bool Enable = true; 

    void Start()
    {
        // These two entries have only an Android page, so on iPhone their sprite drops to half
        // alpha and clicks are ignored.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            switch (Game)
            {
                case GameList.SlenderMan:
                    UISprite button = GetComponent<UISprite>();
                    button.color = new Color(1, 1, 1, 0.5f);
                    Enable = false;
                    break;
                case GameList.TibersBox2:
                    UISprite button2 = GetComponent<UISprite>();
                    button2.color = new Color(1, 1, 1, 0.5f);
                    Enable = false;
                    break;
            }
        }
    }

    void OnClick()
    {
        if (Enable)
        {
            switch (Game)
            {
                case GameList.Cubedise:
                    // Every platform other than iPhone, the editor included, opens the Android
                    // page.
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                        Application.OpenURL("https://itunes.apple.com/us/app/cubedise-lite/id839032892?mt=8");
                    else
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.NorvalioStudio.CubediseLite&hl=ru");
                    break;
                case GameList.SlenderMan:
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.NorvalioStudio.SlenderTheRoadLite&hl=ru");
                    break;
                case GameList.TibersBox2:
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.NorvalioStudio.TibersBox2Lite&hl=ru");
                    break;
                case GameList.Portalize:
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                        Application.OpenURL("https://itunes.apple.com/ru/app/portalize/id692388080?mt=8");
                    else
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.heaval.portalize&hl=ru");
                    break;
            }
        }
    }

}
