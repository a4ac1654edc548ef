/*
 * Serves interstitial, video and reward ads from several networks when the game raises integer
 * flags in PlayerPrefs. Start preloads all the networks and, if launchAd is set, schedules
 * displayLaunchAd two seconds later to raise the Load flag. Update polls the five flags each
 * frame, and a raised flag calls showAds. showAds reads the network code stored under the matching
 * string key and tries networks in a fallback chain. It logs a Google Analytics event when all of
 * them miss, then clears every flag. The Admob, Chartboost and Heyzap helpers request a fresh ad
 * right after showing one.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using ChartboostSDK;


public class AdCallerScript : MonoBehaviour {

	public bool launchAd;
	public bool displayBanner;
	/// <summary>
	/// Screen position that RequestBanner passes to the banner it builds.
	/// </summary>
	public AdPosition intendedAdPosition;
    
    /// <summary>
    /// Values passed to showAds that match its first switch: 1 selects the onPause key, 2
    /// onGameOver, 3 onLevelClear and 4 onRewardVideo.
    /// </summary>
    private int pauseAdValue = 1;
	private int gameOverAdValue = 2;
	private int levelClearAdValue = 3;
	private int rewardVideoAdValue = 4;
    private int numberOfAds = 4;

	/// <summary>
	/// Never assigned, so it keeps the default 0, which showAds maps to the onLoad key.
	/// </summary>
	private int launchAdValue;

	/// <summary>
	/// Static, so all instances share one interstitial and one banner, and each Request call
	/// replaces the stored object.
	/// </summary>
	private static InterstitialAd interstitial;
	private static BannerView bannerView;

	public void RequestBanner()
	{
		// The ad unit id comes from the PlayerPrefs key AdmobBanner, which InitializeSDK writes
		// from its inspector field.
		bannerView = new BannerView(PlayerPrefs.GetString("AdmobBanner"), AdSize.Banner, intendedAdPosition);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	}

	public void RequestInterstitial()
	{
		interstitial = new InterstitialAd(PlayerPrefs.GetString("AdmobInter"));
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	public void destroyBanner()
	{
		// bannerView is only assigned in RequestBanner, so that must have run first, which means
		// displayBanner must have been set when initAds ran.
		bannerView.Destroy();
	}

	private void initAds()
	{
		Debug.Log ("Initializing ADs");
		if(displayBanner)
		{
			RequestBanner();
		}

		RequestInterstitial ();
		// Warms the Chartboost and Heyzap caches so that the availability checks in showAds and
		// isRewardVideo can succeed later.
		Chartboost.cacheInterstitial (CBLocation.Default);
		HZInterstitialAd.fetch ("default");
		HZVideoAd.fetch ("default");
		Chartboost.cacheRewardedVideo (CBLocation.Default);
		HZIncentivizedAd.fetch ("default");

		// displayLaunchAd runs two seconds later and only raises the Load flag. Update shows the
		// ad on a following frame.
		if(launchAd)
			Invoke("displayLaunchAd", 2);
	}

	/// <summary>
	/// Clears all five trigger flags at once, so one showAds call also drops any other flag raised
	/// in the same frame.
	/// </summary>
	private void resetPrefs()
	{
		PlayerPrefs.SetInt ("Load", 0);
		PlayerPrefs.SetInt ("Pause", 0);
		PlayerPrefs.SetInt ("GameOver", 0);
		PlayerPrefs.SetInt ("LevelClear", 0);
		PlayerPrefs.SetInt ("RewardVideo", 0);
	}

	/// <summary>
	/// True when either Chartboost or Heyzap has a reward video ready. Unity Ads is not checked.
	/// </summary>
	public bool isRewardVideo()
	{
		if (Chartboost.hasRewardedVideo (CBLocation.Default) || HZIncentivizedAd.isAvailable ("default")) {
			return true;
		} else 
			return false;
	}

    private bool showChartboost()
    {
		if (Chartboost.hasInterstitial (CBLocation.Default)) {
			Chartboost.showInterstitial(CBLocation.Default);
			Chartboost.cacheInterstitial (CBLocation.Default);
			return true;
		} else {
			return false;
		}       
    }

    private bool showHeyzapInterAd()
    {
        if (HZInterstitialAd.isAvailable("default"))
        {
            HZInterstitialAd.show("default");
			HZInterstitialAd.fetch ("default");
            return true;
        }
        else
        {
            return false;
        }
    }

    private bool showHeyzapVideo()
    {
        if (HZVideoAd.isAvailable("default"))
        {
            HZVideoAd.show("default");
			HZVideoAd.fetch ("default");
            return true;
        }
        else
        {
            return false;
        }
    }

    private bool showAdmob()
    {
		// interstitial is only assigned in RequestInterstitial, which initAds calls from Start.
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
            // Replaces the shown interstitial with a freshly loaded one so that the next call can
            // succeed.
            RequestInterstitial();
            return true;
		} else {
			return false;
		}
    }

    private bool showUnity()
    {
        // Passing null uses the default placement, and Show gets no options.
        if (Advertisement.isReady(null))
        {
            Advertisement.Show(null, null);

            return true;
        }
        else
        {
            return false;
        }
    }

	void Start () {
		//Instantiate the ADs
		initAds ();
	}

	// Update is called once per frame
	void Update () {

        // The checks run in this order and each showAds call ends with resetPrefs. So if Pause and
        // GameOver are both 1 in one frame, only the pause ad is served and GameOver is cleared
        // without being served.
        if (PlayerPrefs.GetInt("Load") == 1)
        {
            showAds(launchAdValue);
        }

		if (PlayerPrefs.GetInt ("Pause") == 1) {
            showAds(pauseAdValue);
        }
        
        if (PlayerPrefs.GetInt("GameOver") == 1)
        {
            showAds(gameOverAdValue);
        }

        if (PlayerPrefs.GetInt("LevelClear") == 1)
        {
            showAds(levelClearAdValue);
        }

        if (PlayerPrefs.GetInt("RewardVideo") == 1)
        {
            showAds(rewardVideoAdValue);
        }

	}

    private void showAds(int adPosition)
    {
		Debug.Log ("In show ads");
        // The first switch turns the trigger value into the PlayerPrefs key that holds the network
        // code for that moment.
        string onPositionString = null;

        switch(adPosition)
        {
            case 0:
                onPositionString = "onLoad";
                break;
            case 1:
                onPositionString = "onPause";
                break;
            case 2:
                onPositionString = "onGameOver";
                break;
            case 3:
                onPositionString = "onLevelClear";
                break;
            case 4:
                onPositionString = "onRewardVideo";
                break;
            default:
                Debug.Log("Invalid value from server");
                break;
        }
        // The stored string must parse as an integer. Code 0 shows nothing, codes 1 to 7 pick a
        // starting network and its fallback order, and any other number takes the default branch.
        // For example, with onPause = 3 the chain tries Chartboost, then Heyzap interstitial, then
        // Heyzap video, then Admob.
        switch (int.Parse(PlayerPrefs.GetString(onPositionString)))
        {
            case 0:
                Debug.Log("No ad here");
                break;
            case 1:
                Debug.Log("Show Admob interstitial");
                if (!showAdmob())
				{
                    if (!showChartboost())
					{
                        if (!showHeyzapInterAd())
						{
                            if (!showHeyzapVideo())
							{
								//All missed
								GoogleAnalyticsV3.instance.LogEvent("Ad Package", "Admob Spot", "Heyzap Missed", 1);
							}							
						}						
					}					
				}

                break;
            case 2:
                Debug.Log("Show Heyzap interstitial");
                if (!showHeyzapInterAd())
				{
                    if (!showChartboost())
					{
                        if (!showHeyzapVideo())
						{
                            if (!showAdmob())
							{
								//All missed
								GoogleAnalyticsV3.instance.LogEvent("Ad Package", "Heyzap Interstitial Spot", "Admob Missed", 1);
							}
						}
					}
				}

                break;
            case 3:
                Debug.Log("Show Chartboost interstitial");
                if (!showChartboost())
				{	
                    if (!showHeyzapInterAd())
					{
                        if (!showHeyzapVideo())
						{
                            if (!showAdmob())
							{
								//All missed
								GoogleAnalyticsV3.instance.LogEvent("Ad Package", "Chartboost Spot", "Admob Missed", 1);
							}
						}
					}
				}
                break;
            // The video chains (codes 4 and 5) include Unity Ads as a fallback, while the
            // interstitial chains (codes 1 to 3) do not.
            case 4:
                Debug.Log("Show Heyzap video ad");
                if (!showHeyzapVideo())
				{
                    if (!showUnity())
					{
                        if (!showChartboost())
						{
                            if (!showHeyzapInterAd())
							{
                                if (!showAdmob())
								{
									//All missed
									GoogleAnalyticsV3.instance.LogEvent("Ad Package", "Heyzap Video Spot", "Admob Missed", 1);
								}
							}
						}
					}
				}
                break;
            case 5:
                Debug.Log("Show Unity Video AD");
                if (!showUnity())
				{
                    if (!showHeyzapVideo())
					{
                        if (!showChartboost())
						{
                            if (!showAdmob()){
								//All missed
								GoogleAnalyticsV3.instance.LogEvent("Ad Package", "Unity Spot", "Admob Callback", 1);
							}
						}
					}
				}

                break;
            // Reward codes 6 and 7 only try the two reward video networks and never fall back to
            // an interstitial.
            case 6:
                Debug.Log("Show chartboost reward video");
                if(Chartboost.hasRewardedVideo (CBLocation.Default))
				{
                    Chartboost.showRewardedVideo (CBLocation.Default);
				}
                else
                {
                    if (HZIncentivizedAd.isAvailable("default"))
					{
                        HZIncentivizedAd.show("default");						
					}					
                    else
                    {
						GoogleAnalyticsV3.instance.LogEvent ("Ad Package", "Chartboost Reward", "Heyzap Missed", 1);
					}            
				}

                break;
            case 7:
                Debug.Log("Show Heyzap reward video");
                if (HZIncentivizedAd.isAvailable("default"))
				{
                    HZIncentivizedAd.show("default");					
				}				
                else
                {
                    if (Chartboost.hasRewardedVideo (CBLocation.Default))
					{
                        Chartboost.showRewardedVideo (CBLocation.Default);						
					}					
                    else
                    {
						GoogleAnalyticsV3.instance.LogEvent("Ad Package", "Heyzap Reward", "Chartboost Missed", 1);
					}            
				}
                break;
            // Tries Chartboost, then Heyzap interstitial, then Admob, and logs no miss if all
            // three fail.
            default:
                Debug.Log("Invalid value from server, so show Admob");
				GoogleAnalyticsV3.instance.LogEvent("Ad Package", "Exceptions", "Default Value", 1);
                if (!showChartboost())
				{
                    if (!showHeyzapInterAd())
					{
                        showAdmob();
					}
				}

                break;
        }

        // Reached after every code, including 0, so a raised flag is served at most once.
        resetPrefs();
    }

	public void displayLaunchAd()
	{
		// launchAd gates the public method even when it is called from somewhere other than
		// initAds.
		if(launchAd)
		{
			PlayerPrefs.SetInt("Load", 1);
			Debug.Log("Calling the launch ad");
		}
	}

	void OnGUI(){
	}
}
