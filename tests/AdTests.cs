/*
 * xUnit tests drive the game frame by frame through Game and check, from its printed output and
 * PlayerPrefs, which ad network each ad spot reaches. Tests that need a reply start
 * AdConfigServer.Main on a free loopback port with the codes to serve. They then either aim the DB
 * script's GET or POST at that port, or run Host.dll as a child process with HTTP_PROXY set to it.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class AdTests {

	// The ad-config server's stand-in on a free port of this machine.
	static int Server (string codes) {
		// Port 0 lets the system choose a free port; the probe is stopped at once so the server
		// can bind that port.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		// Background, so the server never keeps the test process alive; it gets the codes first
		// and the port second.
		new Thread(() => AdConfigServer.Main(new[] { codes, port.ToString() })) { IsBackground = true }.Start();
		// Time for the server to start listening.
		Thread.Sleep(300);
		return port;
	}

	[Fact]
	public void InitializeSdkStartsTheNetworksAndStoresTheAdmobIds () {
		string run = new Game().Run("frames 1");
		Assert.Contains("Heyzap: started with sample-heyzap-id", run);
		Assert.Contains("Unity Ads: initialised with 1000000", run);
		Assert.Equal("ca-app-pub-0000000000000000/1111111111", PlayerPrefs.GetString("AdmobInter"));
		Assert.Equal("ca-app-pub-0000000000000000/2222222222", PlayerPrefs.GetString("AdmobBanner"));
		Assert.Contains("Admob: banner at the Bottom loaded", run);
	}

	[Fact]
	public void AFailedRequestKeepsStoredCodesAndSeedsMissingOnes () {
		Game game = new Game();
		// No server runs, so the start-up request fails: the stored onLoad stays and the missing
		// codes are seeded.
		PlayerPrefs.SetString("onLoad", "7");
		string run = game.Until("Reward Video = ");
		Assert.Contains("Connection Failed!", run);
		Assert.Contains("On Launch = Heyzap Reward", run);
		Assert.Equal("7", PlayerPrefs.GetString("onLoad"));
		Assert.Equal("3", PlayerPrefs.GetString("onPause"));
		Assert.Equal("6", PlayerPrefs.GetString("onRewardVideo"));
	}

	[Fact]
	public void GetAndPostStoreTheCodesOfAReply () {
		int port = Server("1,3,2,0,6");
		Game game = new Game();
		// Lets the failed start-up request finish before this test's own request.
		game.Until("Connection Failed!");
		game.Run("frames 1");
		Game.Find<DB>("DB").GET("http://127.0.0.1:" + port + "/getdata/a.php?ID=b");
		// The fourth code, 0, is onLevelClear; carriage returns are dropped so the newline matches
		// on Windows too.
		Assert.Contains("On Level Clear = \n", game.Until("Reward Video = ").Replace("\r", ""));
		Assert.Equal("0", PlayerPrefs.GetString("onLevelClear"));
		// Set to 5 so that only the POST's reply can bring it back to 0.
		PlayerPrefs.SetString("onLevelClear", "5");
		Game.Find<DB>("DB").POST("http://127.0.0.1:" + port + "/getdata/a.php", new Dictionary<string, string> { { "ID", "b" } });
		Assert.Contains("Connection Successful!", game.Until("Reward Video = "));
		Assert.Equal("0", PlayerPrefs.GetString("onLevelClear"));
	}

	[Fact]
	public void AShortReplyIsPrintedAsAnErrorAfterStoringTheCodesBeforeIt () {
		int port = Server("7,4");
		Game game = new Game();
		game.Until("Connection Failed!");
		Game.Find<DB>("DB").GET("http://127.0.0.1:" + port + "/getdata/a.php?ID=b");
		// Two codes store onLoad 7 and onPause 4, then the parse runs past the array's end;
		// onGameOver keeps its seeded 2.
		Assert.Contains("IndexOutOfRangeException: Index was outside the bounds of the array.", game.Until("Exception"));
		Assert.Equal("7", PlayerPrefs.GetString("onLoad"));
		Assert.Equal("4", PlayerPrefs.GetString("onPause"));
		Assert.Equal("2", PlayerPrefs.GetString("onGameOver"));
		// 130 frames of 1/60 s reach about 2.17 s, past the launch ad, which with onLoad 7 is a
		// Heyzap reward video.
		Assert.Contains("Show Heyzap reward video", game.Run("frames 130"));
	}

	[Fact]
	public void TheGameAsksTheAdConfigServerThroughTheProxySetting () {
		int port = Server("1,3,2,0,6");
		// HttpClient in the child process routes its plain HTTP request through HTTP_PROXY, so the
		// test server answers it.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Host.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["HTTP_PROXY"] = "http://127.0.0.1:" + port;
		Process host = Process.Start(start);
		host.StandardInput.Write("frames 1\nframes 130\nprefs\nquit\n");
		string run = host.StandardOutput.ReadToEnd();
		host.WaitForExit();
		Assert.Contains("Connection Successful!", run);
		Assert.Contains("Received data = 1,3,2,0,6", run);
		Assert.Contains("onLevelClear 0", run);
	}

	[Fact]
	public void TheLaunchAdComesTwoSecondsInThroughAdmob () {
		Game game = new Game();
		// 110 frames are about 1.83 s, before the two-second launch ad; 20 more make 130, about
		// 2.17 s.
		Assert.DoesNotContain("Calling the launch ad", game.Run("frames 110"));
		string run = game.Run("frames 20");
		Assert.Contains("Show Admob interstitial", run);
		Assert.Contains("Admob: showing an interstitial", run);
	}

	[Fact]
	public void WithoutAnAdmobIdTheAdmobSpotFallsBackToChartboost () {
		Game game = new Game();
		// Emptied before any frame runs, so the launch ad, an Admob spot by default, finds no
		// Admob id.
		Game.Find<InitializeSDK>("InitializeSDK").AdmobInter = "";
		string run = game.Run("frames 130");
		Assert.Contains("Show Admob interstitial", run);
		Assert.Contains("Chartboost: showing an interstitial", run);
		Assert.DoesNotContain("Admob: showing an interstitial", run);
	}

	[Fact]
	public void AnUnknownCodeTakesTheDefaultChainAndLogsIt () {
		Game game = new Game();
		PlayerPrefs.SetString("onLoad", "8");
		string run = game.Run("frames 130");
		Assert.Contains("Analytics event: Ad Package / Exceptions / Default Value / 1", run);
		Assert.Contains("Chartboost: showing an interstitial", run);
	}

	[Fact]
	public void OneRequestIsServedAndEveryFlagCleared () {
		Game game = new Game();
		game.Run("frames 1");
		PlayerPrefs.SetInt("Pause", 1);
		PlayerPrefs.SetInt("GameOver", 1);
		string run = game.Run("frames 1");
		// Two pieces mean "In show ads" appears once: two flags are set in one frame, one request
		// is served, and every flag is cleared.
		Assert.Equal(2, run.Split("In show ads").Length);
		Assert.Contains("Show Chartboost interstitial", run);
		foreach (string flag in new[] { "Load", "Pause", "GameOver", "LevelClear", "RewardVideo" }) {
			Assert.Equal(0, PlayerPrefs.GetInt(flag));
		}
	}

	[Fact]
	public void RewardVideosUseUpBothNetworksThenLogTheMiss () {
		Game game = new Game();
		game.Run("frames 1");
		AdCallerScript ads = Game.Find<AdCallerScript>("AdCallerObject");
		Assert.True(ads.isRewardVideo());
		// Each set flag asks for one reward video: the first goes to Chartboost and the second to
		// Heyzap. After that none is left, and the third is logged as missed.
		PlayerPrefs.SetInt("RewardVideo", 1);
		Assert.Contains("Chartboost: showing a rewarded video", game.Run("frames 1"));
		PlayerPrefs.SetInt("RewardVideo", 1);
		Assert.Contains("Heyzap: showing a reward video", game.Run("frames 1"));
		Assert.False(ads.isRewardVideo());
		PlayerPrefs.SetInt("RewardVideo", 1);
		Assert.Contains("Analytics event: Ad Package / Chartboost Reward / Heyzap Missed / 1", game.Run("frames 1"));
	}
}
