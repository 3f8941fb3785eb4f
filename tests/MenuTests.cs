/*
 * Starts the menu and checks its start-up (fade from white, version, language, music), its buttons
 * (language, site and store links, new game, exit, level select) and its moving parts: title
 * reveals, the waypoint camera, the credits roll and the frame-rate meter. Timings are checked by
 * waiting short of or past a deadline, and the FPS tests step frames with Host.Frame. A Host.Reset
 * inside a test begins a second run, with the preferences it needs stored before Start.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuStartFadesFromWhiteShowsTheVersionSetsTheLanguageAndPlaysMusic()
    {
        Start("Menu");
        Assert.Equal("Ver: 1.04", Get<UILabel>("Version").text);
        Assert.Equal("English", Localization.language);
        Assert.Equal("English", PlayerPrefs.GetString("Language"));
        Assert.Contains("MenuMusic", AudioController.Playing);
        Assert.Equal(1, EasyFader.alpha, 2);
        Do("wait 5");
        Assert.Equal(0.5f, EasyFader.alpha, 2);
        // With half at 5 s, the fade from white ends near 10 s; 5.1 waits just past it.
        Do("wait 5.1");
        Assert.Equal(0, EasyFader.alpha);
    }

    [Fact]
    public void LanguageFollowsTheMachineOnTheFirstStartAndTheStoredChoiceLater()
    {
        // Nothing is stored yet, so the machine's Ukrainian culture decides, and it is expected to
        // map to Russia.
        CultureInfo.CurrentUICulture = new CultureInfo("uk-UA");
        Start("Menu");
        Assert.Equal("Russia", PlayerPrefs.GetString("Language"));

        Host.Reset();
        // SystemLanguage stored as 1 makes this a later start, so the stored English wins over the
        // Russian culture.
        PlayerPrefs.SetInt("SystemLanguage", 1);
        PlayerPrefs.SetString("Language", "English");
        CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
        Start("Menu");
        Assert.Equal("English", Localization.language);
    }

    [Fact]
    public void SelectLanguageSwapsAndStoresIt()
    {
        Start("Menu");
        Do("send Menu OnSelectLanguage");
        Assert.Equal("Russia", Localization.language);
        Assert.Equal("Russia", PlayerPrefs.GetString("Language"));
        Do("send Menu OnSelectLanguage");
        Assert.Equal("English", PlayerPrefs.GetString("Language"));
    }

    [Fact]
    public void OfficialSiteOpensTheStudioAddress()
    {
        Start("Menu");
        Do("send Menu OnOfficialSite");
        Assert.Contains("OpenURL http://gamestudio.example/index.html", Output.ToString());
    }

    [Fact]
    public void NewGameStopsTheAudioFadesToWhiteThenLoadsLevel1()
    {
        Start("Menu");
        Do("wait 10", "send Menu OnClickNewGame");
        Assert.Empty(AudioController.Playing);
        Do("wait 4.8");
        Assert.Equal("Menu", Application.loadedLevelName);
        // At 4.8 s the menu is still loaded under nearly full white; Level1 must load within the
        // next 0.2 s.
        Assert.Equal(0.97f, EasyFader.alpha, 2);
        Do("wait 0.2");
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("Player"));
    }

    [Fact]
    public void ExitStopsTheAudioFadesThenQuits()
    {
        Start("Menu");
        Do("wait 10", "send Menu OnClickExit");
        Assert.Empty(AudioController.Playing);
        Do("wait 3.2");
        // The quit comes between 3.2 and 3.4 s after the click.
        Assert.False(Host.Quitted);
        Do("wait 0.2");
        Assert.True(Host.Quitted);
    }

    [Fact]
    public void TitlesRevealTheirTextAndTheCreditsTitleStartsTheRoll()
    {
        Start("Menu");
        UILabel logo = Get<UILabel>("Logo");
        Do("wait 1.3");
        Assert.True(Get<AudioSource>("Logo").isPlaying);
        // At 1.3 s the label has seven characters, as SPHERES has, but not yet the word itself.
        Assert.Equal(7, logo.text.Length);
        Assert.NotEqual("SPHERES", logo.text);
        Do("wait 0.5");
        Assert.Equal("SPHERES", logo.text);

        Do("send CreditsTitle StartText", "wait 0.8");
        Assert.Equal("CREDITS", Get<UILabel>("CreditsTitle").text);
        // The roll is still off when the title is revealed at 0.8 s and is on by 1.1 s.
        Assert.False(Get<CreditsSystem>("Credits").Enable);
        Do("wait 0.3");
        Assert.True(Get<CreditsSystem>("Credits").Enable);

        // Started again and again, whichever effect each start picks, the title is revealed afresh.
        for (int run = 0; run < 20; run++)
        {
            // Each pass waits only 0.8 s, so whichever effect is picked must finish by then.
            Do("send CreditsTitle StartText", "wait 0.8");
            Assert.Equal("CREDITS", Get<UILabel>("CreditsTitle").text);
        }
    }

    [Fact]
    public void CameraFliesRoundTheWaypoints()
    {
        Start("Menu");
        Transform camera = GameObject.Find("MenuCamera").transform;
        Do("wait 2");
        // After 2 s the camera is partway along its first leg, with x between 1 and 7.
        Assert.True(camera.position.x > 1 && camera.position.x < 7);
        Do("wait 2");
        // From 4 s on the camera sits on a waypoint every 4 s, facing its way, in the order 2, 3,
        // 1, 2.
        foreach (string waypoint in new[] { "Waypoint2", "Waypoint3", "Waypoint1", "Waypoint2" })
        {
            Transform target = GameObject.Find(waypoint).transform;
            Near(target.position, camera.position);
            Near(target.forward, camera.forward);
            Do("wait 4");
        }
    }

    [Fact]
    public void CreditsRollLoopFollowTheFingerKeepMomentumAndStopAtTheStart()
    {
        Start("Menu");
        Transform credits = GameObject.Find("Credits").transform;
        Do("send Credits OnStart", "wait 1");
        // From -5, where OnFinish returns it, the roll rises 0.3 in the first second.
        Assert.Equal(-4.7f, credits.localPosition.y, 2);
        Do("send Credits OnPress true", "send Credits OnDrag 0,100", "wait 1");
        Assert.Equal(-4.3f, credits.localPosition.y, 2);
        Do("send Credits OnPress false", "wait 1");
        // After release it rises more than its own 0.3 a second plus 0.05, from the drag's
        // momentum.
        Assert.True(credits.localPosition.y > -4.3f + 0.3f + 0.05f);
        Do("wait 30");
        // At 0.3 a second, 30 s would lift it about 9; staying below -3 shows it looped.
        Assert.True(credits.localPosition.y < -3);
        Do("send Credits OnFinish", "wait 1");
        Assert.Equal(-5, credits.localPosition.y);
    }

    [Fact]
    public void MoreGamesOpenTheirStoreAddresses()
    {
        Start("Menu");
        Do("send MoreGames1 OnClick", "send MoreGames2 OnClick", "send MoreGames3 OnClick", "send MoreGames4 OnClick");
        Assert.Equal(4, Output.ToString().Split("OpenURL https://play.google.com/").Length - 1);
    }

    [Fact]
    public void OnIPhoneTheMiddleGamesAreGreyedAndTheOthersOpenTheirIPhoneAddresses()
    {
        Application.platform = RuntimePlatform.IPhonePlayer;
        Start("Menu");
        Do("send MoreGames1 OnClick", "send MoreGames2 OnClick", "send MoreGames3 OnClick", "send MoreGames4 OnClick");
        Assert.Equal(2, Output.ToString().Split("OpenURL https://itunes.apple.com/").Length - 1);
        Assert.DoesNotContain("play.google.com", Output.ToString());
        // Two of the four clicks open nothing, and MoreGames3 is drawn at half alpha.
        Assert.Equal(0.5f, Get<UISprite>("MoreGames3").color.a);
    }

    [Fact]
    public void OpenLevelStopsTheAudioFadesAndLoadsIt()
    {
        Start("Menu");
        Do("wait 10", "send SelectLevel1 OnClick");
        Assert.Empty(AudioController.Playing);
        Do("wait 5");
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Fact]
    public void LevelOpensOnlyWhenThePreviousIsStoredAsDone()
    {
        Start("Menu");
        // Level2 stays dim and ignored until Level1 is stored as 1; then it is bright and loads
        // within a second.
        Assert.Equal(0.5f, Get<UILabel>("SelectLevel2").color.a);
        Do("wait 10", "send SelectLevel2 OnClick", "wait 6");
        Assert.Equal("Menu", Application.loadedLevelName);

        Host.Reset();
        PlayerPrefs.SetInt("Level1", 1);
        Start("Menu");
        Assert.Equal(1, Get<UILabel>("SelectLevel2").color.a);
        Do("send SelectLevel2 OnClick", "wait 1");
        Assert.Equal("Level2", Application.loadedLevelName);
    }

    [Fact]
    public void FpsMeterIsOffUntilSetThenShowsTheAverageRateEveryHalfSecond()
    {
        Start("Menu");
        UILabel label = Get<UILabel>("Fps");
        Assert.False(label.enabled);
        Assert.Equal(0, label.color.a);
        Do("send Fps SetEnable");
        Assert.True(label.enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("FpsMeter"));
        Do("wait 0.5");
        // The default frame is 0.02 s, so half a second averages 50 fps, in the green band.
        Assert.Equal("50.00", label.text);
        Assert.Equal(Color.green, label.color);
    }

    [Fact]
    public void FpsColourBandsFollowTheRate()
    {
        PlayerPrefs.SetInt("FpsMeter", 1);
        Start("Menu");
        UILabel label = Get<UILabel>("Fps");
        // Frames of 0.04 s make 25 fps; 26 of them span 1.04 s, past two half-second readings.
        for (int i = 0; i < 26; i++)
            Host.Frame(0.04f);
        Assert.Equal("25.00", label.text);
        Assert.Equal(Color.yellow, label.color);
        // Frames of 0.05 s make 20 fps, which shows red; 20 of them fill a whole second.
        for (int i = 0; i < 20; i++)
            Host.Frame(0.05f);
        Assert.Equal("20.00", label.text);
        Assert.Equal(Color.red, label.color);
    }
}
