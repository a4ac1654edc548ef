/*
 * Keeps the ad network codes that AdCallerScript reads for each moment, stored as PlayerPrefs
 * strings under onLoad, onPause, onGameOver, onLevelClear and onRewardVideo. Start writes the
 * inspector defaults only for keys not yet saved, so earlier values survive restarts. GET or POST
 * starts a request plus a coroutine that waits for it. On success the coroutine overwrites all
 * five keys from a comma-separated reply. On error it fills only the missing keys with defaults,
 * then logs the network names.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class DB : MonoBehaviour {

    /// <summary>
    /// Field positions in the comma-separated reply. onLoadPlace keeps its default 0, so a reply of
    /// 2,1,3,4,7 sets onLoad to 2 and onRewardVideo to 7.
    /// </summary>
    private int onLoadPlace;
    private int onPausePlace = 1;
    private int onGameOverPlace = 2;
    private int onLevelClearPlace = 3;
    private int onRewardVideoPlace = 4;

	public int DefaultLoad;
	public int DefaultPause;
	public int DefaultGameOver;
	public int DefaultLevelClear;
	public int DefaultReward;

    /// <summary>
    /// Used only for logging and indexed by network code. Index 0 is blank because code 0 means no
    /// ad. Code 8 has no branch in AdCallerScript.showAds, so it falls to that method's default
    /// chain.
    /// </summary>
    private string[] AdNetworks = new string[] {string.Empty,"Admob", "Heyzap Interstitial", 
        "Chartboost Interstitial", "Heyzap Video", "Unity Ads", "Chartboost Reward", "Heyzap Reward", "Leadbolt" };

	// Use this for initialization
	void Start () {
		//Do Default Parsing

		//Check if key exists

		if(!keyExists("onLoad"))
		{
			PlayerPrefs.SetString("onLoad", DefaultLoad.ToString());
		}

		if(!keyExists("onPause"))
		{
			PlayerPrefs.SetString("onPause", DefaultPause.ToString());
		}

		if(!keyExists("onGameOver"))
		{
			PlayerPrefs.SetString("onGameOver", DefaultGameOver.ToString());
		}

		if(!keyExists("onLevelClear"))
		{
			PlayerPrefs.SetString("onLevelClear", DefaultLevelClear.ToString());
		}

		if(!keyExists("onRewardVideo"))
		{
			PlayerPrefs.SetString("onRewardVideo", DefaultReward.ToString());
		}
        
	}

	// Update is called once per frame
	void Update () {
	
	}

	//Start the call
	// Start a GET request
	public WWW GET(string url) {
		// Callers get the same WWW object the coroutine waits on and can inspect it once it is
		// done.
		WWW www = new WWW(url);
		StartCoroutine(WaitForRequest(www));
		return www;
	}
	
	// Start a POST request
	public WWW POST(string url, Dictionary<string,string> post) {
		WWWForm form = new WWWForm();
		foreach(KeyValuePair<string,string> post_arg in post) {
			form.AddField(post_arg.Key, post_arg.Value);
		}
		WWW www = new WWW(url, form);
		
		StartCoroutine(WaitForRequest(www));
		return www;
	}
	
	// Wait for the fun to come!
	private IEnumerator WaitForRequest(WWW www)
	{
		// Resumes once the request finishes, whether it succeeded or failed.
		yield return www;

        
		// Check for errors
		if (www.error == null)
		{
			//Create a string to hold data from the PHP bridge
			string dataString = string.Empty;

			dataString = www.text;
			
			//Create an array with the data from the PHP
			string[] splitDataString = null;
			// The reply needs at least five fields. Extra fields are ignored, and each field is
			// stored as text without being parsed.
			splitDataString = dataString.Split(',');

			PlayerPrefs.SetString("onLoad", splitDataString[onLoadPlace]);
            PlayerPrefs.SetString("onPause", splitDataString[onPausePlace]);
            PlayerPrefs.SetString("onGameOver", splitDataString[onGameOverPlace]);
            PlayerPrefs.SetString("onLevelClear", splitDataString[onLevelClearPlace]);
			PlayerPrefs.SetString("onRewardVideo", splitDataString[onRewardVideoPlace]);

            Debug.Log("Connection Successful!");

			Debug.Log("Received data = " + www.text);

            // These lines parse the stored codes, so a non-numeric field or a code outside 0 to 8
            // throws here, after the keys have already been saved.
            Debug.Log("On Launch = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLoad"))]);
            Debug.Log("On Pause = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onPause"))]);
            Debug.Log("On Game Over = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onGameOver"))]);
            Debug.Log("On Level Clear = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLevelClear"))]);
            Debug.Log("Reward Video = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onRewardVideo"))]);

        }
		else
		{
			// Values saved by an earlier successful request are kept, and only missing keys get
			// defaults.
			if(!keyExists("onLoad"))
			{
				PlayerPrefs.SetString("onLoad", DefaultLoad.ToString());
			}

			if(!keyExists("onPause"))
			{
				PlayerPrefs.SetString("onPause", DefaultPause.ToString());
			}

			if(!keyExists("onGameOver"))
			{
				PlayerPrefs.SetString("onGameOver", DefaultGameOver.ToString());
			}

			if(!keyExists("onLevelClear"))
			{
				PlayerPrefs.SetString("onLevelClear", DefaultLevelClear.ToString());
			}

			if(!keyExists("onRewardVideo"))
			{
				PlayerPrefs.SetString("onRewardVideo", DefaultReward.ToString());
			}

			Debug.Log("Connection Failed!");

            Debug.Log("WWW Error: " + www.error);
            Debug.Log("On Launch = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLoad"))]);
            Debug.Log("On Pause = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onPause"))]);
            Debug.Log("On Game Over = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onGameOver"))]);
            Debug.Log("On Level Clear = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLevelClear"))]);
            Debug.Log("Reward Video = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onRewardVideo"))]);
		}




	}

	//Check if key exists in player prefs
	private bool keyExists(string keyID)
	{
		return PlayerPrefs.HasKey(keyID);
	}
}
