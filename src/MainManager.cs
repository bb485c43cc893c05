using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;


public class MainManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake, before any Start reads it. That object survives scene
    /// loads, so points, rounds and lang carry into the game scenes.
    /// </summary>
    public static MainManager Instance;
    public int lang;
    public int level;
    public int points = 5;
    public int rounds = 2;
    private const string adUnitId = "YOUR_AD_UNIT_ID";
    private InterstitialAd interstitial;

    // Awake is called before any script's Start
    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }

        LoadinterstitialAds();
    }


    public void LoadinterstitialAds()
    {
        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(adUnitId);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);

    }



    public void ShowinterstitialAds()
    {
        // Shows only a loaded ad. After showing, a fresh request is made so a later call has one
        // ready.
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
            LoadinterstitialAds();

        }
        

    }
}
