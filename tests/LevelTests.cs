/*
 * Loads a level through Start and checks what it sets up on load (music, language, fade-in,
 * sensitivity, gamepad bindings, culling, ads, button positions) and how pause, slow motion, reset
 * and exit act on time scale, panels, audio, banner and loading. Preferences and platform are set
 * before Start so the load reads them, and state is read back between commands.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Current value of the panel's TweenAlpha, showing how far a panel fade has run.
    /// </summary>
    static float Alpha(string panel) => Get<TweenAlpha>(panel).value;

    [Fact]
    public void LevelStartPlaysTheMusicUsesTheStoredLanguageAndFadesIn()
    {
        PlayerPrefs.SetString("Language", "Russia");
        Start("Level1");
        Assert.Contains("MusicPlaylist", AudioController.Playing);
        Assert.Equal("Russia", Localization.language);
        Assert.Equal(1, EasyFader.alpha, 2);
        // The fade-in starts at 1 and is half done after 5 s, the same pace as the menu's fade.
        Do("wait 5");
        Assert.Equal(0.5f, EasyFader.alpha, 2);
    }

    [Fact]
    public void SensitivityScrollsCentreOnTheStoredStepsAndStoreANewOne()
    {
        Start("Level1");
        Assert.Equal("4", Get<UICenterOnChild>("SensitivityX").centeredObject.name);
        Assert.Equal((7, 7), (FPTouchController.SensitivityX, FPTouchController.SensitivityY));
        // 0.02 s is one frame, as the FPS test's 50 fps at the default step shows; only X moves,
        // from step 4 and sensitivity 7 to step 6 and 11.
        Do("send SensitivityX CenterOn 6", "wait 0.02");
        Assert.Equal((6, 4), (PlayerPrefs.GetInt("SensitivityX"), PlayerPrefs.GetInt("SensitivityY")));
        Assert.Equal((11, 7), (FPTouchController.SensitivityX, FPTouchController.SensitivityY));
    }

    [Fact]
    public void GamepadKeysAndAxesAreBound()
    {
        Start("Level1");
        Assert.Equal(13, cInput.Keys.Count);
        Assert.Equal("Joy2 Axis 5-", cInput.Keys["ButtonA"]);
        Assert.Equal(4, cInput.Axes.Count);
        // Both look keys must be bound before this axis, since SetAxis refuses an axis with a
        // missing key.
        Assert.Equal("LookLeft LookRight", cInput.Axes["HorizontalLook"]);
    }

    [Fact]
    public void CameraCullsEachListedLayerAtItsDistance()
    {
        Start("Level1");
        float[] distances = Get<Camera>("PlayerCamera").layerCullDistances;
        Assert.Equal(32, distances.Length);
        Assert.Equal((40f, 80f, 15f), (distances[8], distances[9], distances[30]));
        // 40 + 80 + 15 is already 135, so the other 29 layers add up to 0.
        Assert.Equal(135, System.Linq.Enumerable.Sum(distances));
    }

    [Fact]
    public void AdsRegisterImmersiveModeAndStartAnInterstitial()
    {
        Start("Level1");
        Assert.True(ImmersiveMode.Registered);
        Assert.Equal(("YOUR_BANNER_AD_UNIT_ID", "YOUR_IPHONE_AD_UNIT_ID"), (GoogleMobileAd.BannerID, GoogleMobileAd.IPhoneBannerID));
        Assert.Equal(("YOUR_INTERSTITIAL_AD_UNIT_ID", "YOUR_IPHONE_AD_UNIT_ID"), (GoogleMobileAd.InterstitialID, GoogleMobileAd.IPhoneInterstitialID));
        Assert.True(GoogleMobileAd.InterstitialStarted);
    }

    [Fact]
    public void ButtonsStandWhereTheirPositionIsStored()
    {
        PlayerPrefs.SetString("ButtonAPosition", "10,20,0");
        Start("Level1");
        // The stored "10,20,0" is read as x, y and z; ButtonB has nothing stored and stays at
        // zero.
        Assert.Equal(new Vector3(10, 20, 0), GameObject.Find("ButtonA").transform.localPosition);
        Assert.Equal(Vector3.zero, GameObject.Find("ButtonB").transform.localPosition);
    }

    [Fact]
    public void PauseStopsTimeSwapsThePanelsInRealTimeAndShowsTheBannerFromTheSecondPause()
    {
        Start("Level1");
        // With time stopped the panel fade still runs, half done at 0.5 s and complete at 1 s, so
        // it uses real time.
        Do("touch Pause", "wait 0.5");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0.5f, Alpha("PausePanel"), 1);
        // No banner on the first pause; the third touch below, a second pause, shows one.
        Assert.False(GoogleMobileAd.Banner.IsVisible);
        Do("wait 0.5");
        Assert.Equal((1f, 0f), (Alpha("PausePanel"), Alpha("Gameplay")));
        Do("touch Pause", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal((0f, 1f), (Alpha("PausePanel"), Alpha("Gameplay")));
        Do("touch Pause");
        Assert.True(GoogleMobileAd.Banner.IsVisible);
        Do("send Pause OnResumeClick");
        Assert.Equal(1, Time.timeScale);
        Assert.False(GoogleMobileAd.Banner.IsVisible);
    }

    [Fact]
    public void ResetWhilePausedResumesStopsTheAudioFadesAndReloadsTheLevel()
    {
        Start("Level2");
        Do("wait 10", "touch SlowMotion", "touch Pause", "send Pause OnResetClick", "wait 1");
        Assert.Empty(AudioController.Playing);
        // Precision 1 rounds both sides to one decimal, so roughly 0.95 to 1.05 passes.
        Assert.Equal(1, Time.timeScale, 1);
        Do("wait 1.5");
        Assert.Contains("Loading level Level2", Output.ToString());
        Assert.Equal("Level2", Application.loadedLevelName);

        // The reloaded level pauses again, with a banner of its own.
        Do("touch Pause");
        Assert.Equal(0, Time.timeScale);
        // One pause per load gives one "Banner created" line each; two lines split the output into
        // three pieces.
        Assert.Equal(2, Output.ToString().Split("Banner created").Length - 1);
    }

    [Fact]
    public void ExitWhilePausedFadesAndLoadsTheMenu()
    {
        Start("Level1");
        Do("wait 10", "touch Pause", "send Pause OnExitClick");
        Assert.Empty(AudioController.Playing);
        Do("wait 2.5");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void ResetAndExitDoNothingUnlessPaused()
    {
        Start("Level1");
        // Three seconds outlasts the 2.5 s within which a paused reset or exit has loaded a level.
        Do("wait 10", "send Pause OnResetClick", "send Pause OnExitClick", "wait 3");
        Assert.DoesNotContain("Loading level", Output.ToString());
        Assert.Contains("MusicPlaylist", AudioController.Playing);
    }

    [Fact]
    public void SlowMotionEasesTimeToSlowTimeAndBackAndTimeStaysStoppedWhilePaused()
    {
        Start("Level1");
        Do("touch SlowMotion", "wait 1");
        Assert.Equal(0.2f, Time.timeScale, 3);
        Assert.Equal(0.235f, Alpha("SlowMotionScreen"));
        Do("touch Pause", "wait 1");
        Assert.Equal(0, Time.timeScale);
        Do("touch Pause");
        // Switched off by a direct call once resumed; within a second time is back at 1 and the
        // overlay is clear.
        PauseSystem.OnSlowMotion(false);
        Do("wait 1");
        Assert.Equal(1, Time.timeScale, 3);
        Assert.Equal(0, Alpha("SlowMotionScreen"));
    }

    [Fact]
    public void InTheWindowsEditorTheAudioPrefabIsLoadedAndNoBannerIsMade()
    {
        Application.platform = RuntimePlatform.WindowsEditor;
        Start("Level1");
        Assert.NotNull(GameObject.Find("AudioToolkit(Clone)"));
        Do("touch Pause", "touch Pause");
        // The pause test reads IsVisible after the first pause, so a banner exists by then; null
        // here means none was made.
        Assert.Null(GoogleMobileAd.Banner);
    }
}
