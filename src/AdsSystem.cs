/*
 * Shows and hides a top-left mobile ad banner through static calls and starts interstitial ads
 * when the scene starts. Start records the live instance and clears the banner flag. The first
 * ShowBanner creates the banner, and later calls show that same banner. Both static calls do
 * nothing in the Windows editor.
 */
using UnityEngine;
public class AdsSystem : MonoBehaviour
{
    GoogleMobileAdBanner AdBanner;

    public string AndroidID = "YOUR_ANDROID_AD_UNIT_ID";
    public string IPhoneID = "YOUR_IPHONE_AD_UNIT_ID";

    /// <summary>
    /// Start sets this field, and both static methods dereference it, so they must not run before
    /// Start.
    /// </summary>
    static AdsSystem instance;

    static bool CreateBanner;
    void Awake()
    {
        ImmersiveMode.RegisterCurrentActivity();
    }

    void Start()
    {
        instance = this;
        // The banner belongs to this instance, so a reloaded level creates its own.
        CreateBanner = false;
        GoogleMobileAd.Init("YOUR_BANNER_AD_UNIT_ID", IPhoneID);
        GoogleMobileAd.SetInterstisialsUnitID("YOUR_INTERSTITIAL_AD_UNIT_ID", IPhoneID);
        GoogleMobileAd.StartInterstitialAd();              
    }

    public static void ShowBanner()
    {
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            if (!CreateBanner)
            {
                instance.AdBanner = GoogleMobileAd.CreateAdBanner(TextAnchor.UpperLeft, GADBannerSize.BANNER);
                CreateBanner = true;
                // ShowOnLoad is set to false, so this call never reaches Show itself; only a later
                // ShowBanner call does.
                instance.AdBanner.ShowOnLoad = false;
            }
            else
                instance.AdBanner.Show();
        }
    }

    public static void HideBanner()
    {       
        if (Application.platform != RuntimePlatform.WindowsEditor)                   
            instance.AdBanner.Hide();        
    }  
}
