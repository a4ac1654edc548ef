/*
 * Drives the scene with the Bus object (scene 2) through a Game with scripted touches, clicks,
 * keys, rpm values and frame counts, then checks wheel colliders, UI text, audio, drawn items and
 * PlayerPrefs. Each test builds its own Game. The helpers read from the shared Engine object list,
 * so they see whatever the last loaded scene left there. Inputs take effect only when frames run,
 * which is why almost every input is followed by a frames step before any assertion.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BusTests {
	/// <summary>
	/// 500 / 60 is about 8.333. Wheel torque is compared to it to three decimal places, and its
	/// negative is the reverse torque.
	/// </summary>
	const float Torque = 500 / 60f;

	static WheelCollider Wheel (string name) {
		// Game.Find takes the first object with the name, so a repeated name gives the earliest
		// one in Engine.objects.
		return Game.Find<WheelCollider>(name);
	}

	static string Text (string name) {
		return Game.Find<Text>(name).text;
	}

	static bool Active (string name) {
		// Unlike Game.Find, this returns false rather than throwing when no object has the name,
		// and it counts only objects active in the hierarchy.
		return Engine.objects.Exists(o => o.name == name && o.activeInHierarchy);
	}

	[Fact]
	public void PedalsDriveBrakeAndTheGovernorCutsAboveTopSpeed () {
		Game game = new Game(2);
		// One frame of a held touch at (1200, 600) gives full forward torque on the rear-right
		// wheel.
		game.Run("touch 1 Stationary 1200 600", "frames 1");
		Assert.Equal(Torque, Wheel("RR").motorTorque, 3);
		// With rpm at 400, the same held touch gives no torque. This is the governor cut the test
		// name refers to.
		game.Run("rpm 400", "frames 1", "touch 1 Stationary 1200 600", "frames 1");
		Assert.Equal(0, Wheel("FL").motorTorque);
		// At rpm 100, ending the touch leaves no motor torque and a brake of 10 on the front-left
		// wheel.
		game.Run("rpm 100", "touch 1 Stationary 1200 600", "frames 1", "touch 1 Ended 1200 600", "frames 1");
		Assert.Equal(0, Wheel("FL").motorTorque);
		Assert.Equal(10, Wheel("FL").brakeTorque);
		// A held touch at (1060, 640) raises the brake to 100.
		game.Run("touch 1 Stationary 1060 640", "frames 1");
		Assert.Equal(100, Wheel("RL").brakeTorque);
		// Space brakes for one frame only: the brake is 100 on the frame it is read and drops back
		// to 0 on the next.
		game.Run("touch 1 Ended 1060 640", "frames 1", "key Space", "frames 1");
		Assert.Equal(100, Wheel("FR").brakeTorque);
		game.Run("frames 1");
		Assert.Equal(0, Wheel("FR").brakeTorque);
		// The mouse input at (1200, 480) switches the bus into reverse, after which the forward
		// touch point yields -Torque.
		game.Run("mouse 1200 480 2", "frames 2");
		Assert.True(Game.Find<CarControlScript>("Bus").Reverse);
		game.Run("mouse 1200 600", "frames 1");
		Assert.Equal(-Torque, Wheel("FL").motorTorque, 3);
	}

	[Fact]
	public void SpeedTextPitchAndTheSoundSetting () {
		Game game = new Game(2);
		// At rpm 100 the speed text reads 18 km/h and the pitch is 1.9. Setting Sound to 1 mid-run
		// unmutes the source one frame later, so the setting is read while running and not only at
		// load.
		game.Run("rpm 100", "frames 2");
		Assert.Equal("Speed: 18 km/h", Text("Speed"));
		Assert.Equal(1.9f, Game.Find<AudioSource>("Bus").pitch, 3);
		Assert.True(Game.Find<AudioSource>("Bus").mute);
		PlayerPrefs.SetInt("Sound", 1);
		game.Run("frames 1");
		Assert.False(Game.Find<AudioSource>("Bus").mute);
	}

	[Fact]
	public void TheSteeringWheelTurnsWithTheDragAndSpringsBack () {
		Game game = new Game(2);
		// Touch 2 starts at (154, 452) and drags 100 right and 100 down over two frames, turning
		// both the drawn wheel and the front wheel colliders.
		game.Run("touch 2 Began 154 452", "frames 1", "touch 2 Moved 254 552 2", "frames 2");
		Assert.True(Engine.drawn.Exists(d => d.what == "SteeringWheel" && d.rotation > 40));
		Assert.True(Wheel("FL").steerAngle > 2);
		// Sixty frames after release are enough for both the collider and the drawn wheel to
		// return to exactly 0.
		game.Run("touch 2 Ended 254 552", "frames 60");
		Assert.Equal(0, Wheel("FL").steerAngle);
		Assert.True(Engine.drawn.Exists(d => d.what == "SteeringWheel" && d.rotation == 0));
	}

	// Both stops in order: board at the first, drop off, board at the second, drop off.
	[Fact]
	public void TheStopsRunInOrderAndTheLastDropOffCompletesTheLevel () {
		Game game = new Game(2);
		// Before any stop, touches at (620, 640) and (760, 640) show neither the passenger camera
		// nor the drop-off group.
		game.Run("touch 1 Began 620 640", "frames 1", "touch 1 Began 760 640", "frames 1");
		Assert.False(Active("PessengerCam"));
		Assert.False(Active("PessengersOut"));
		// Entering a BusStop trigger swaps BusStop3's texture and hides Arrow. Boarding then
		// starts with the touch at (620, 640).
		game.Run("send Bus OnTriggerEnter BusStop", "frames 1");
		Assert.Equal("BusonTop", Game.Find<Renderer>("BusStop3").material.mainTexture.name);
		Assert.False(Active("Arrow"));
		game.Run("touch 1 Began 620 640", "frames 1");
		Assert.True(Active("PessengerCam"));
		Assert.True(Game.Find<PatrolMecScript>("Audience 5").enabled);
		// While passengers board, a held forward touch gives no torque, so the bus cannot leave.
		game.Run("touch 1 Stationary 1200 600", "frames 1");
		Assert.Equal(0, Wheel("FL").motorTorque);
		// After 300 frames the Pessengers object is off but the camera stays. After 130 more
		// frames boarding ends and navigation moves from Nav1 to Nav2.
		game.Run("frames 300");
		Assert.False(Game.Find<CarControlScript>("Bus").Pessengers.activeSelf);
		Assert.True(Active("PessengerCam"));
		game.Run("frames 130");
		Assert.False(Active("PessengerCam"));
		Assert.True(Active("Nav2"));
		Assert.False(Active("Nav1"));
		// Each stop is left with OnTriggerExit before the next trigger is entered. The drop-off at
		// BusStopEnd uses the touch at (760, 640).
		game.Run("send Bus OnTriggerExit BusStop", "send Bus OnTriggerEnter BusStopEnd", "frames 2", "touch 1 Began 760 640", "frames 1");
		Assert.True(Active("PessengersOut"));
		// The second round waits 400 frames for the first drop-off to finish. Boarding at the next
		// stop then shows OtherPessengerCam.
		game.Run("frames 400", "send Bus OnTriggerExit BusStopEnd", "send Bus OnTriggerEnter BusStop", "frames 2", "touch 1 Began 620 640", "frames 1");
		Assert.True(Active("OtherPessengerCam"));
		game.Run("frames 150", "touch 1 Stationary 1200 600", "frames 1");
		Assert.Equal(0, Wheel("FL").motorTorque);
		// The last drop-off does not set L1Completed at once. It becomes 1 only after 400 more
		// frames, when the LCBG panel is drawn, and that panel's (300, 350) button loads scene 3.
		game.Run("frames 250", "send Bus OnTriggerExit BusStop", "send Bus OnTriggerEnter BusStopEnd", "frames 2", "touch 1 Began 760 640", "frames 1");
		Assert.Equal(0, PlayerPrefs.GetInt("L1Completed"));
		game.Run("frames 400");
		Assert.True(Game.Drew("LCBG"));
		Assert.Equal(1, PlayerPrefs.GetInt("L1Completed"));
		Assert.Contains("scene 3", game.Run("click 300 350", "frames 1"));
	}

	[Fact]
	public void TheTimerCountsDownAndTheSixthTrafficCrashEndsTheGame () {
		Game game = new Game(2);
		// After 60 frames the timer reads 02:29:…, so it counts down as frames run.
		game.Run("frames 60");
		Assert.StartsWith("02:29:", Text("Timer"));
		// The trailing 5 repeats the traffic collision five times, as the Crashed: 5 text shows,
		// and the wall hit is not counted. Only the sixth traffic hit draws GOBG.
		game.Run("send Bus OnCollisionEnter Wall", "send Bus OnCollisionEnter trafficCar 5", "frames 6");
		Assert.Equal("Crashed: 5", Text("Crash"));
		Assert.False(Game.Drew("GOBG"));
		game.Run("send Bus OnCollisionEnter trafficCar", "frames 2");
		Assert.Equal("Crashed: 6", Text("Crash"));
		Assert.True(Game.Drew("GOBG"));
		Assert.Contains("scene 2", game.Run("click 400 350", "frames 1"));
	}

	[Fact]
	public void TheTimersEndIsGameOverAndItsMenuGoesHome () {
		Game game = new Game(2);
		// A GoalTimer near zero runs out within three frames. The game-over panel's (800, 350)
		// button loads scene 0.
		Game.Find<CarControlScript>("Bus").GoalTimer = 0.01f;
		game.Run("frames 3");
		Assert.True(Game.Drew("GOBG"));
		Assert.Contains("scene 0", game.Run("click 800 350", "frames 1"));
	}

	[Fact]
	public void PauseResumesRestartsAndGoesToTheMenu () {
		Game game = new Game(2);
		// Escape draws GPBG and sets timeScale to 0. Both (300, 350) and (1100, 680) close the
		// panel with time back at 1.
		game.Run("frames 1", "key Escape", "frames 2");
		Assert.True(Game.Drew("GPBG"));
		Assert.Equal(0, Time.timeScale);
		game.Run("click 300 350", "frames 2");
		Assert.False(Game.Drew("GPBG"));
		Assert.Equal(1, Time.timeScale);
		game.Run("key Escape", "frames 2", "click 1100 680", "frames 2");
		Assert.False(Game.Drew("GPBG"));
		Assert.Equal(1, Time.timeScale);
		// (640, 350) reloads scene 2. In the fresh scene, a touch at (1220, 60) brings the panel
		// up again, and (900, 350) loads scene 0.
		Assert.Contains("scene 2", game.Run("key Escape", "frames 2", "click 640 350", "frames 1"));
		Assert.Contains("scene 0", game.Run("frames 1", "touch 1 Began 1220 60", "frames 2", "click 900 350", "frames 1"));
	}

	[Fact]
	public void CKeyCyclesFollowOrbitAndNeither () {
		Game game = new Game(2);
		SmoothFollow follow = Game.Find<SmoothFollow>("MainCam");
		MouseOrbit orbit = Game.Find<MouseOrbit>("MainCam");
		// Placing the bus at (10, 0, 10) puts the follow camera at (10, 10/3, 0). The positions
		// are compared as strings, so only the printed precision matters.
		game.Run("frames 1", "place Bus 10 0 10", "frames 2");
		Assert.Equal(new Vector3(10, 10 / 3f, 0).ToString(), follow.transform.position.ToString());
		// Each C press moves one step through follow, orbit, neither, and back to follow.
		game.Run("key C", "frames 1");
		Assert.True(orbit.enabled && !follow.enabled);
		game.Run("key C", "frames 1");
		Assert.False(orbit.enabled || follow.enabled);
		game.Run("key C", "frames 1");
		Assert.True(follow.enabled && !orbit.enabled);
	}

	[Fact]
	public void ArrowsBobSpinAndTheGuideTurnsToItsStop () {
		Game game = new Game(2);
		Transform arrow = Game.Find<Transform>("Arrow1");
		Transform guide = Game.Find<Transform>("GuideArrow");
		// low starts above and high below the expected heights, so the first frame sets both.
		float low = 400, high = 0;
		for (int i = 0; i < 100; i++) {
			game.Run("frames 1");
			low = System.Math.Min(low, arrow.position.y);
			high = System.Math.Max(high, arrow.position.y);
		}
		// Over 100 frames the arrow's height spans about 303.5 to 305 and it has turned about z.
		// The guide's yaw ends between 0.5 and 7.2 degrees.
		Assert.InRange(low, 303.4f, 303.6f);
		Assert.InRange(high, 304.9f, 305.1f);
		Assert.NotEqual(0, arrow.rotation.eulerAngles.z);
		Assert.InRange(guide.rotation.eulerAngles.y, 0.5f, 7.2f);
	}

	[Fact]
	public void PStopsTimeAndFSavesNumberedScreenshots () {
		Game game = new Game(2);
		// P freezes the timer text for the next 30 frames, and a second P lets it run again.
		game.Run("frames 1", "key P", "frames 1");
		string held = Text("Timer");
		game.Run("frames 30");
		Assert.Equal(held, Text("Timer"));
		game.Run("key P", "frames 2");
		Assert.NotEqual(held, Text("Timer"));
		// The trailing 3 presses F three times, giving Screenshot1 to Screenshot3 and no fourth.
		string run = game.Run("key F 3", "frames 4");
		Assert.Contains("Screenshot1.png", run);
		Assert.Contains("Screenshot3.png", run);
		Assert.DoesNotContain("Screenshot4.png", run);
	}
}
