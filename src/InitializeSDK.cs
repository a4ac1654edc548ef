/*
 * Starts Heyzap and Unity Ads with IDs from the inspector and stores both Admob unit IDs in
 * PlayerPrefs, where AdCallerScript reads them when it requests banners and interstitials.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class InitializeSDK : MonoBehaviour {

    public string HeyzapID;
    public string AdmobInter;
    public string AdmobBanner;
    public string UnityID;

	// Use this for initialization
	void Start () {

        HeyzapAds.start(HeyzapID, HeyzapAds.FLAG_NO_OPTIONS);

        PlayerPrefs.SetString("AdmobInter", AdmobInter);
        PlayerPrefs.SetString("AdmobBanner", AdmobBanner);

		if (Advertisement.isSupported)
		{
			Advertisement.allowPrecache = true;
			Advertisement.Initialize(UnityID, false);
		} else
			Debug.Log("Platform not supported for Unity ADs");
	}
	
	// Update is called once per frame
	void Update () {
	}
}
