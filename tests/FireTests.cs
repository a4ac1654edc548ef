/*
 * Exercises the fire-truck scenes (6 by default, 11 as the last) through Game: the intro camera,
 * driving, the water and alarm buttons, danger rings, crashes, putting the fire out, the reward
 * offer, pause and the sound setting. Started presses Space twice with two frames after each, so
 * tests begin past both the intro and the help screen with the timer running. Results come from
 * colliders, audio sources, drawn items, PlayerPrefs, the printed output and static fields such as
 * CanControlScript.started and FireScript.fireHealth. Those static fields are shared between runs,
 * which depends on tests not running in parallel.
 */
using UnityEngine;
using Xunit;

public class FireTests {
	/// <summary>
	/// About 8.333, compared to three decimals, like the bus tests.
	/// </summary>
	const float Torque = 500 / 60f;

	// A fire-truck level past its intro (the first key skips it) with its timer running.
	static Game Started (int scene = 6) {
		Game game = new Game(scene);
		// The first Space skips the intro. The second dismisses the help screen, which otherwise
		// stays drawn.
		game.Run("key Space", "frames 2", "key Space", "frames 2");
		return game;
	}

	static WheelCollider Wheel (string name) {
		return Game.Find<WheelCollider>(name);
	}

	static bool Blasted () {
		// A blast is detected only by an upward force on the truck's Rigidbody. The crash test
		// expects it to be 1000000.
		return Game.Find<Rigidbody>("Truck").force.y > 0;
	}

	[Fact]
	public void TheIntroFliesFromStartToEndThenHandsOver () {
		Game game = new Game(6);
		Transform cam = Game.Find<Transform>("StartCam");
		// StartCam holds at (0, 30, 80) for 110 frames, is between its two ends 100 frames later,
		// and reaches (0, 5, -10) by frame 380, while control is still off.
		game.Run("frames 110");
		Assert.Equal(new Vector3(0, 30, 80).ToString(), cam.position.ToString());
		game.Run("frames 100");
		Assert.NotEqual(new Vector3(0, 30, 80).ToString(), cam.position.ToString());
		Assert.NotEqual(new Vector3(0, 5, -10).ToString(), cam.position.ToString());
		game.Run("frames 170");
		Assert.Equal(new Vector3(0, 5, -10).ToString(), cam.position.ToString());
		Assert.False(CanControlScript.started);
		// After 125 more frames StartCam has been destroyed, so Unity's null check makes it false.
		// GameCam is then on and started is true.
		game.Run("frames 125");
		Assert.False(cam);
		Assert.True(Game.Find<Camera>("GameCam").enabled);
		Assert.True(CanControlScript.started);
	}

	[Fact]
	public void AnyKeySkipsTheIntroAndTheHelpStaysUntilTheNextKey () {
		Game game = new Game(6);
		// A key during the intro hands over at once. The help screen is drawn and the timer holds
		// at 01:00:00 until the next key.
		game.Run("frames 150", "key Space", "frames 2");
		Assert.True(Game.Find<Camera>("GameCam").enabled);
		Assert.True(Game.Drew("Gameplay"));
		Assert.Equal("01:00:00", Game.Find<UnityEngine.UI.Text>("Timer").text);
		game.Run("key Space", "frames 31");
		Assert.False(Game.Drew("Gameplay"));
		Assert.StartsWith("00:59:", Game.Find<UnityEngine.UI.Text>("Timer").text);
	}

	[Fact]
	public void PedalsAndTheSteeringWheelDriveTheTruck () {
		Game game = Started();
		// Held touches at (1200, 600), (920, 640) and (1060, 640) give forward torque, reverse
		// torque and a brake of 20.
		game.Run("touch 1 Stationary 1200 600", "frames 1");
		Assert.Equal(Torque, Wheel("RL").motorTorque, 3);
		game.Run("touch 1 Stationary 920 640", "frames 1");
		Assert.Equal(-Torque, Wheel("RL").motorTorque, 3);
		game.Run("touch 1 Stationary 1060 640", "frames 1");
		Assert.Equal(20, Wheel("FR").brakeTorque);
		// rpm 400 cuts the forward torque, as on the bus.
		game.Run("rpm 400", "frames 1", "touch 1 Stationary 1200 600", "frames 1");
		Assert.Equal(0, Wheel("RL").motorTorque);
		// The truck's wheel drag starts at (186, 456) and moves the same 100 right and down as the
		// bus test.
		game.Run("touch 2 Began 186 456", "frames 1", "touch 2 Moved 286 556 2", "frames 2");
		Assert.True(Wheel("FL").steerAngle > 2);
		game.Run("touch 2 Ended 286 556", "frames 60");
		Assert.Equal(0, Wheel("FL").steerAngle);
	}

	[Fact]
	public void WaterRunsWhileHeldAndTheAlarmToggles () {
		Game game = Started();
		// Water runs only while the touch at (1200, 440) is held. Ending it stops both the emitter
		// and the sound.
		game.Run("touch 1 Stationary 1200 440", "frames 1");
		Assert.True(Game.Find<ParticleEmitter>("Water").emit);
		Assert.True(Game.Find<AudioSource>("Water").isPlaying);
		Assert.True(Game.Find<GUITexture>("WaterActive").gameObject.activeInHierarchy);
		game.Run("touch 1 Ended 1200 440", "frames 1");
		Assert.False(Game.Find<ParticleEmitter>("Water").emit);
		Assert.False(Game.Find<AudioSource>("Water").isPlaying);
		// Each Began at (1060, 440) toggles the alarm. The second one stops the siren and
		// deactivates its object.
		game.Run("touch 1 Began 1060 440", "frames 1");
		Assert.True(Game.Find<AudioSource>("Siren").isPlaying);
		Assert.True(Game.Find<GUITexture>("AlarmActive").gameObject.activeInHierarchy);
		game.Run("touch 1 Began 1060 440", "frames 1");
		Assert.False(Game.Find<AudioSource>("Siren").isPlaying);
		Assert.False(Game.Find<AudioSource>("Siren").gameObject.activeSelf);
	}

	// Under 8 units the truck loses 0.3 a frame, from 8 to 15 units 0.1, so only the inner ring
	// empties its 100 within 340 frames; nothing drains while the game is paused.
	[Fact]
	public void TheInnerDangerRingDrainsFasterAndFlashesTheWarningButNotWhilePaused () {
		Game game = Started();
		// At z 30 the stay3 warning shows within 20 frames, yet there is no blast after 340 frames
		// in all.
		game.Run("place Truck 0 0 30", "frames 20");
		Assert.True(Game.Drew("stay3"));
		game.Run("frames 320");
		Assert.False(Blasted());
		game = Started();
		// At z 35 with the game paused, 400 frames pass without a blast. After resuming with (300,
		// 500), the blast comes within 340 frames.
		game.Run("place Truck 0 0 35", "key Escape", "frames 400");
		Assert.False(Blasted());
		game.Run("click 300 500", "frames 340");
		Assert.True(Blasted());
	}

	[Fact]
	public void CrashesCostFifteenBesideRoadAndTerrainAndTheBlastComesOnce () {
		Game game = Started();
		// Trailing numbers repeat the collision. Road and Terrain hits never blast, six wall hits
		// leave the truck whole, and three more set off the blast.
		game.Run("send Truck OnCollisionEnter Road 3", "send Truck OnCollisionEnter Terrain 3", "send Truck OnCollisionEnter Wall 6", "frames 6");
		Assert.False(Blasted());
		string run = game.Run("send Truck OnCollisionEnter Wall 3", "frames 3");
		Assert.Equal(1000000, Game.Find<Rigidbody>("Truck").force.y);
		Assert.False(Game.Drew("bgLF"));
		// bgLF appears only after the 300 later frames. Across all 303 frames the interstitial
		// line prints exactly once.
		run += game.Run("frames 300");
		Assert.True(Game.Drew("bgLF"));
		Assert.Single(run.Split('\n'), l => l.Trim() == "Show Heyzap interstitial");
	}

	[Fact]
	public void PuttingTheFireOutCompletesTheLevelSevenSecondsLater () {
		Game game = Started();
		// 200 water particle hits over 200 frames bring fireHealth to 0 and stop the fire emitter.
		game.Run("send Fire OnParticleCollision Water 200", "frames 200");
		Assert.Equal(0, FireScript.fireHealth);
		Assert.False(Game.Find<ParticleEmitter>("Fire").emit);
		// The completion panel needs 430 more frames. It prints the video ad line, stores
		// UnlockedLevel6 as TRUE, and its (300, 500) button loads scene 7.
		string run = game.Run("frames 430");
		Assert.Contains("Show Unity Video AD", run);
		Assert.True(Game.Drew("bgLC"));
		Assert.Equal("TRUE", PlayerPrefs.GetString("UnlockedLevel6"));
		Assert.Contains("scene 7", game.Run("click 300 500", "frames 1"));
	}

	[Fact]
	public void TheLastLevelHasNoNextAndCompletesTheGame () {
		Game game = Started(11);
		// On scene 11 the panel draws no style 11 button, sets GameComplete, and writes no
		// UnlockedLevel11.
		game.Run("send Fire OnParticleCollision Water 200", "frames 620");
		Assert.True(Game.Drew("bgLC"));
		Assert.False(Game.Drew("style 11"));
		Assert.Equal("TRUE", PlayerPrefs.GetString("GameComplete"));
		Assert.Equal("", PlayerPrefs.GetString("UnlockedLevel11"));
	}

	[Fact]
	public void TheLastTenSecondsOfferTwentyMoreThroughARewardVideo () {
		Game game = Started();
		CanControlScript truck = Game.Find<CanControlScript>("Truck");
		// At 10.5 seconds the timer crosses ten within 40 frames, and the offer panel bgGP
		// appears.
		truck.GoalTimer = 10.5f;
		game.Run("frames 40");
		Assert.True(Game.Drew("bgGP"));
		Assert.True(Game.Drew("\"WATCH REWARD VIDEO TO GET 20 EXTRA SECONDS.\n\n                         WATCH NOW ?\""));
		// Accepting at (500, 350) prints the reward line and leaves GoalTimer between 29 and 30.1,
		// about 20 seconds more. (300, 500) then closes the panel.
		string run = game.Run("click 500 350", "frames 2");
		Assert.InRange(truck.GoalTimer, 29, 30.1f);
		Assert.Contains("Show chartboost reward video", run);
		game.Run("click 300 500", "frames 2");
		Assert.False(Game.Drew("bgGP"));
		truck.GoalTimer = 0.01f;
		game.Run("frames 2");
		Assert.True(Game.Drew("bgLF"));
	}

	[Fact]
	public void NoRewardOfferOnceTheFireIsLow () {
		Game game = Started();
		// After 60 water hits lower the fire, a five-second timer brings no offer.
		game.Run("send Fire OnParticleCollision Water 60", "frames 60");
		Game.Find<CanControlScript>("Truck").GoalTimer = 5;
		game.Run("frames 2");
		Assert.False(Game.Drew("bgGP"));
	}

	[Fact]
	public void PauseMutesTheFireAndItsMenuResumesRestartsAndLeaves () {
		Game game = Started();
		// Pausing mutes the fire sound until (300, 500) resumes.
		game.Run("key Escape", "frames 2");
		Assert.True(Game.Drew("bgGP"));
		Assert.True(Game.Find<AudioSource>("Fire").mute);
		game.Run("click 300 500", "frames 2");
		Assert.False(Game.Find<AudioSource>("Fire").mute);
		// A touch at (1220, 60) opens the pause menu with an interstitial. From there, (640, 500)
		// reloads scene 6 and (900, 500) goes to scene 1.
		Assert.Contains("Show Chartboost interstitial", game.Run("touch 1 Began 1220 60", "frames 2"));
		Assert.Contains("scene 6", game.Run("click 640 500", "frames 1"));
		Assert.Contains("scene 1", game.Run("key Space", "frames 2", "key Escape", "frames 2", "click 900 500", "frames 1"));
	}

	[Fact]
	public void TheSoundSettingSetsTheListenersVolume () {
		// Loading scene 6 directly prints volume 0. Setting Sound to 1 in the menu scene before
		// loading 6 prints volume 1, so the volume is applied when the scene loads.
		Assert.Contains("AudioListener: volume 0", new Game(6).Run("frames 1"));
		Game game = new Game();
		PlayerPrefs.SetInt("Sound", 1);
		Assert.Contains("AudioListener: volume 1", game.Run("frames 1", "load 6", "frames 1"));
	}
}
