// The scenes, set up in code (the engine's scene and prefab files are not here): each holds what its scripts read; textures and clips are blank placeholders named for what they show.
using System.Linq;
using UnityEngine;

public static class Scenes {

	public static void Build (int n) {
		if (n == 0) {
			MainMenu();
		} else if (n == 1) {
			LevelSelection();
		}
	}

	static GameObject Obj (string name, GameObject parent = null) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		return go;
	}

	static Texture2D Tex (string name) {
		return new Texture2D { name = name };
	}

	static GUISkin Skin () {
		return new GUISkin { name = "skin", customStyles = Enumerable.Range(0, 20).Select(i => new GUIStyle { name = "style " + i }).ToArray() };
	}

	// The SDK start comes before the ad caller, so that its Start runs first.
	static void MainMenu () {
		InitializeSDK sdk = Obj("InitializeSDK").AddComponent<InitializeSDK>();
		sdk.HeyzapID = "sample-heyzap-id";
		sdk.AdmobInter = "ca-app-pub-0000000000000000/1111111111";
		sdk.AdmobBanner = "ca-app-pub-0000000000000000/2222222222";
		sdk.UnityID = "1000000";
		AdCaller(true);
		GameObject db = Obj("DB");
		DB codes = db.AddComponent<DB>();
		codes.DefaultLoad = 1;
		codes.DefaultPause = 3;
		codes.DefaultGameOver = 2;
		codes.DefaultLevelClear = 5;
		codes.DefaultReward = 6;
		dataFetchScript fetch = db.AddComponent<dataFetchScript>();
		fetch.Account = "sampleaccount";
		fetch.gameAbbrev = "BFT";
		MainMenu menu = Obj("MainMenu").AddComponent<MainMenu>();
		menu.BG = Tex("BG");
		menu.ExitBG = Tex("ExitBG");
		menu.HelpScreenT = Tex("HelpScreenT");
		menu.SettingsBG = Tex("SettingsBG");
		menu.skin = Skin();
	}

	static void AdCaller (bool launchAd) {
		AdCallerScript ads = Obj("AdCallerObject").AddComponent<AdCallerScript>();
		ads.launchAd = launchAd;
		ads.displayBanner = launchAd;
		ads.intendedAdPosition = GoogleMobileAds.Api.AdPosition.Bottom;
		Obj("GoogleAnalytics").AddComponent<GoogleAnalyticsV3>();
	}

	static void LevelSelection () {
		LevelSelection page = Obj("LevelSelection").AddComponent<LevelSelection>();
		page.BG = Tex("BG");
		page.L1 = Tex("L1");
		page.L2 = Tex("L2");
		page.L3 = Tex("L3");
		page.L4 = Tex("L4");
		page.L1T = Tex("L1T");
		page.L2T = Tex("L2T");
		page.L3T = Tex("L3T");
		page.L4T = Tex("L4T");
		page.Locked = Tex("Locked");
		page.UnLocked = Tex("UnLocked");
		page.LockScreen = Tex("LockScreen");
		page.skin = Skin();
	}
}
