// Plain stand-in for the Google Mobile Ads plugin (GoogleMobileAd, GoogleMobileAdBanner,
// GADBannerSize): no network and no ads; it records what it is given and whether the banner shows.
using System;
using UnityEngine;

public enum GADBannerSize { BANNER }

public static class GoogleMobileAd
{
    public static string BannerID, IPhoneBannerID, InterstitialID, IPhoneInterstitialID;
    public static bool InterstitialStarted;
    public static GoogleMobileAdBanner Banner;

    public static void Init(string bannerID, string iPhoneBannerID)
    {
        BannerID = bannerID;
        IPhoneBannerID = iPhoneBannerID;
    }

    public static void SetInterstisialsUnitID(string interstitialID, string iPhoneInterstitialID)
    {
        InterstitialID = interstitialID;
        IPhoneInterstitialID = iPhoneInterstitialID;
    }

    public static void StartInterstitialAd() => InterstitialStarted = true;

    /// <summary>The banner is created hidden; nothing here loads it.</summary>
    public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        Console.WriteLine("Banner created");
        return Banner = new GoogleMobileAdBanner();
    }
}

public class GoogleMobileAdBanner
{
    public bool ShowOnLoad = true;
    public bool IsVisible;

    public void Show()
    {
        IsVisible = true;
        Console.WriteLine("Banner shown");
    }

    public void Hide()
    {
        IsVisible = false;
        Console.WriteLine("Banner hidden");
    }
}
