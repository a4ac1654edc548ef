/*
 * Plays scene 12 and checks its timed story: the mission button, the reporter scene and the main
 * game. It also covers the characters' animations, the runner and walker, cameras, the ragdoll
 * swap, a spinner and a drag-turned steering wheel. Active here looks objects up with Find and
 * reads the result directly, so an unknown name fails instead of returning false. Animation state
 * is read through its playing name, which tests also overwrite to check that it is not set again.
 */
using UnityEngine;
using Xunit;

public class StoryTests {

	static bool Active (string name) {
		return Engine.objects.Find(o => o.name == name).activeInHierarchy;
	}

	static string Playing (string name) {
		return Game.Find<Animation>(name).playing;
	}

	[Fact]
	public void TheButtonComesAfterSevenSecondsThenTheReporterThenTheGame () {
		Game game = new Game(12);
		// At frame 400 the style 3 button is not drawn yet, and by frame 430 it is.
		game.Run("frames 400");
		Assert.False(Game.Drew("style 3"));
		Assert.True(Active("mission_scene"));
		game.Run("frames 30");
		Assert.True(Game.Drew("style 3"));
		Assert.True(Active("StoryText"));
		// Clicking (670, 460) shows reporter_scene and hides the other three. main_game returns
		// between 230 and 250 frames later.
		game.Run("click 670 460", "frames 2");
		Assert.True(Active("reporter_scene"));
		Assert.False(Active("main_game") || Active("mission_scene") || Active("StoryText"));
		game.Run("frames 230");
		Assert.False(Active("main_game"));
		game.Run("frames 20");
		Assert.True(Active("main_game"));
		Assert.False(Active("reporter_scene"));
	}

	[Fact]
	public void TheShooterRunsToItsPointThenShootsAndBothTalkersDie () {
		Game game = new Game(12);
		// Within 60 frames the shooter has run past z 15. A wall collision does not stop it; only
		// one with point does.
		game.Run("frames 60");
		Assert.True(Game.Find<Transform>("Shooter").position.z > 15);
		Assert.Equal("run", Playing("Shooter"));
		Assert.Equal("talking_main", Playing("Main"));
		Assert.Equal("talking", Playing("Victim"));
		game.Run("send Shooter OnCollisionEnter wall", "frames 1");
		Assert.Equal("run", Playing("Shooter"));
		// At point the shooter fires and the victim dies at once. The main character keeps talking
		// and dies 60 frames later, while the shooter stays where it stopped.
		game.Run("send Shooter OnCollisionEnter point", "frames 1");
		Vector3 at = Game.Find<Transform>("Shooter").position;
		Assert.True(Game.Find<AudioSource>("Shooter").isPlaying);
		Assert.Equal("shoot_SRife", Playing("Shooter"));
		Assert.Equal("death", Playing("Victim"));
		Assert.Equal("talking_main", Playing("Main"));
		game.Run("frames 60");
		Assert.Equal("death_main", Playing("Main"));
		Assert.Equal(at.ToString(), Game.Find<Transform>("Shooter").position.ToString());
		// Setting both animations to still and running 120 frames checks that the deaths are not
		// played again.
		Game.Find<Animation>("Main").playing = "still";
		Game.Find<Animation>("Victim").playing = "still";
		game.Run("frames 120");
		Assert.Equal("still", Playing("Main"));
		Assert.Equal("still", Playing("Victim"));
	}

	[Fact]
	public void TheRunnerRunsOnAndAnEnemyShowsItsCar () {
		Game game = new Game(12);
		// In 60 frames the runner reaches z 5 with its run animation at speed 1.5. Only the enemy
		// hit activates RunnerCar.
		game.Run("frames 60");
		Assert.Equal(5, Game.Find<Transform>("Runner").position.z, 2);
		Assert.Equal(1.5f, Game.Find<Animation>("Runner")["run"].speed);
		Assert.False(Active("RunnerCar"));
		Assert.False(Active("HiddenCar"));
		game.Run("send Runner OnCollisionEnter enemy", "frames 1");
		Assert.True(Active("RunnerCar"));
	}

	[Fact]
	public void TheWalkerAndTheOrbitCameraTurnToTheirPoints () {
		Game game = new Game(12);
		Transform orbit = Game.Find<Transform>("OrbitCam");
		game.Run("frames 60");
		// The walker reaches z 3, and the orbit camera has moved off (0, 10, -20). A dot product
		// above 0.999 means the camera faces (0, 4, 10) within about 2.6 degrees.
		Assert.Equal(3, Game.Find<Transform>("Walker").position.z, 2);
		Assert.NotEqual(new Vector3(0, 10, -20).ToString(), orbit.position.ToString());
		Vector3 look = orbit.rotation * Vector3.forward, want = (new Vector3(0, 4, 10) - orbit.position).normalized;
		Assert.True(look.x * want.x + look.y * want.y + look.z * want.z > 0.999f);
	}

	[Fact]
	public void CamerasAreTurnedOnAndOffAtTheStart () {
		Game game = new Game(12);
		// Before any frame runs, both cameras are as the scene holds them. The first frame swaps
		// them.
		Assert.False(Active("TurnedOnCam"));
		Assert.True(Active("TurnedOffCam"));
		game.Run("frames 1");
		Assert.True(Active("TurnedOnCam"));
		Assert.False(Active("TurnedOffCam"));
	}

	[Fact]
	public void AnyCollisionSwapsTheModelForTheRagdoll () {
		Game game = new Game(12);
		// Forcing timeScale to 0 checks that the scene's first frame sets it back to 1.
		Time.timeScale = 0;
		game.Run("frames 1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Active("DummyCam1"));
		// A collision with any name replaces Model and DummyCam1 with Ragdoll and DummyCam2.
		game.Run("send Dummy OnCollisionEnter anything", "frames 1");
		Assert.True(Active("Ragdoll") && Active("DummyCam2"));
		Assert.False(Active("Model") || Active("DummyCam1"));
	}

	[Fact]
	public void TheSpinnerTurnsEveryFrame () {
		Game game = new Game(12);
		Transform spinner = Game.Find<Transform>("Spinner");
		game.Run("frames 1");
		Quaternion before = spinner.rotation;
		game.Run("frames 1");
		Assert.NotEqual(before, spinner.rotation);
	}

	[Fact]
	public void TheWheelTurnsWithTheDragWithinItsLimitAndSpringsBack () {
		Game game = new Game(12);
		// From straight below the pivot at (189, 468) to 45 degrees clockwise round it.
		game.Run("touch 3 Began 189 568", "frames 1", "touch 3 Moved 89 568 3", "frames 3");
		// The angle comes from the touch's direction around the pivot, not from the drag length.
		// Going from (0, 100) below it to (-100, 100) is 45 degrees, and the wheel and its Pivot
		// are both drawn at that angle.
		Assert.True(Engine.drawn.Exists(d => d.what == "SteeringWheel" && System.Math.Abs(d.rotation - 45) < 0.1f));
		Assert.True(Engine.drawn.Exists(d => d.what == "Pivot" && System.Math.Abs(d.rotation - 45) < 0.1f));
		// Thirty frames after release bring the wheel back to exactly 0.
		game.Run("touch 3 Ended 89 568", "frames 30");
		Assert.True(Engine.drawn.Exists(d => d.what == "SteeringWheel" && d.rotation == 0));
		// With MaxRotAngle at 10, the same 45-degree drag stops at 10.
		Game.Find<CarControl>("CarControl").MaxRotAngle = 10;
		game.Run("touch 3 Began 189 568", "frames 1", "touch 3 Moved 89 568 3", "frames 3");
		Assert.True(Engine.drawn.Exists(d => d.what == "SteeringWheel" && d.rotation == 10));
	}
}
