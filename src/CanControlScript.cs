/*
 * Drives a wheel-collider vehicle from touch buttons and an on-screen steering wheel, tracks a
 * health value and a countdown, and shows pause, game-over and level-complete screens. Awake
 * instantiates the Buttons prefab and caches its child textures, and Start then uses them, so the
 * two must run in that order. Each Update applies fire-proximity damage, runs the timer, turns
 * touches into motor, brake and steer values, and spins the wheel meshes; collisions take further
 * health. OnGUI draws the HUD, and while a menu is up it holds Time.timeScale at 0 and mutes audio
 * until a button resumes play or loads a scene. Results are written to PlayerPrefs flags and
 * counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanControlScript : MonoBehaviour {

	/// <summary>
	/// Clamp for SteerWheelAngle, in degrees of on-screen wheel rotation; the front wheels get a
	/// twentieth of it, so 500 allows a 25 degree wheel steer.
	/// </summary>
	public float SteerMaxAngle = 500f;
	public Vector2 steeringWheelPivotPos = Vector2.zero;




	/// <summary>
	/// Degrees per second at which a released steering wheel returns to center; Start overwrites it
	/// with 400.
	/// </summary>
	public float WheelBackSpeed = 200f;

	public GameObject record_scene_camera;
	public GameObject main_camera;
	public GameObject waterFall;

	/// <summary>
	/// Set by level_complete; it stops the countdown and the timeout check during the seven-second
	/// delay before the completion screen.
	/// </summary>
	bool levelClear;

	public GUISkin skin;

	public AudioClip CarCrash;
	public AudioClip blastSFX;

	public int Crashes;
	public GameObject firePlace;
	public GameObject blastEff;

	public GameObject alarm;
		 

	public GameObject MainCam;

	public GameObject PessengerCam;
	public GameObject PessengerOutCam;

	public WheelCollider FL;
	public WheelCollider FR;
	public WheelCollider RL;
	public WheelCollider RR;


	public int Stops=1;

	public GameObject BusStop1;
	public GameObject Nav1;

	public Text SpeedText;
	public Text Crashtxt;
	public Text Timertxt;
	int mins;
	int secs;
	int frac;

	 
	/// <summary>
	/// Remaining seconds; counts down only after the first key press, can gain 20 from the reward
	/// prompt, and ends the game at 0.
	/// </summary>
	public float GoalTimer;

	 



	public Transform FL_Transform;
	public Transform FR_Transform;
	public Transform RL_Transform;
	public Transform RR_Transform;



	public float steerAngle ;
	public float TopSpeed ;
	public float ReverseTopSpeed ;
	public float CurrentSpeed ;

	GUITexture AccTexture;
	GUITexture BrakeTexture;
	GUITexture ReverseT;

	GUITexture DoorT;
	GUITexture DoorCloseT;

	GUITexture PauseT;

	GUITexture waterFallT;
	GUITexture alarmT;

	GUITexture waterFallActiveT;
	GUITexture alarmActiveT;

	public Texture BusonTop;

	public Texture BusStopT;
	Texture2D truckHealthTex;
	Texture2D stayAwayTex;
	/// <summary>
	/// Fraction of the health bar drawn, eased toward truckHealth/100 each frame so a hit shrinks
	/// the bar smoothly.
	/// </summary>
	float truckHealthTexWidth;


	public bool Reverse;
	bool DoorOpen = false;
	bool DoorClose = false;

	AudioClip click;
	AudioClip back;

	bool zeroHealth;

	public Transform CoM;

	public float SteerWheelSize = 0.1f;
	public Texture2D steeringWheelTexture;
	public Texture2D gamePlayHelpTex;

	/// <summary>
	/// Rotation of the on-screen wheel in degrees, kept within plus or minus SteerMaxAngle and
	/// divided by 20 for the front wheel colliders.
	/// </summary>
	float SteerWheelAngle;

	public bool WheelTouched = false;

	Rect SteerWheelRect;
	Vector2 SteerWheelCenter;
	/// <summary>
	/// Finger angle from straight up on the previous frame, so each frame adds only the change.
	/// </summary>
	float SteerWheelTempAngle;
	Vector2 touchPos;
	/// <summary>
	/// fingerId of the touch that grabbed the wheel; other fingers do not steer.
	/// </summary>
	int touchId = -1;

	bool LevelCompleted =false;
	bool GameOver =false;


	GameObject Buttons;
	public bool pessengerDone = false;
	float truckHealth;

	/// <summary>
	/// Alpha of the stay-away overlay, pulsing between 0 and 1 near the fire.
	/// </summary>
	float val;
	/// <summary>
	/// Green and blue channels of the health bar tint: 0 right after damage (pure red), rising back
	/// to 1 (white).
	/// </summary>
	float truckHealthVal = 0;
	Color truckHealthTexColor;
	Color normalColor;



	bool GamePaused =false;

	Texture GPBG;
	Texture LCBG;
	Texture GOBG;

	public  bool DisableButtons;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Start resets it, and it gates the HUD, the
	/// help overlay and the timer start.
	/// </summary>
	public static bool started =false;
	bool alarmON ;
	bool gameOverAd = false;
	bool timerStart = false;
	bool rewardVideo;
	bool done;
	/// <summary>
	/// closeToFire means inside 15 units this frame; closeToFire2 keeps the warning overlay up
	/// after leaving until its current fade reaches 0.
	/// </summary>
	bool closeToFire = false;
	bool closeToFire2 =false;
	bool positive =false;
	bool truckHealthLerp;
	/// <summary>
	/// Resets every per-level flag and Time.timeScale, since a menu may have left timeScale at 0
	/// before reloading the scene.
	/// </summary>
	void Start () {
		truckHealth = 100;
		WheelBackSpeed = 400;
		if (GoogleAnalyticsV3.instance) {
			// Logs the scene index minus one as the level number.
			GoogleAnalyticsV3.instance.LogScreen("Level " + (Application.loadedLevel - 1).ToString());
		}
		gameOverAd = false;
		TopSpeed = 65f;
		val = 1f;
		zeroHealth = false;
		alarmON = false;
		DisableButtons = false;
		truckHealthTexWidth = 1;
		started = false;
		waterFall.particleEmitter.emit = false;
		Crashes = 0;
		levelClear = false;
		timerStart = false;
		rewardVideo = false;
		done = false;
		closeToFire = false;
		closeToFire2 = false;
		positive = false;
		truckHealthLerp = false;
		Time.timeScale = 1;
		truckHealth = 100;
		truckHealthVal = 0f;
		truckHealthTexColor = new Color(1, 1, 1);
		normalColor = new Color(1, 1, 1);
		waterFallActiveT.gameObject.SetActive(false);
		alarmActiveT.gameObject.SetActive(false);
		alarm.audio.Stop();
		alarm.SetActive(false);
		Time.timeScale = 1;
		Buttons.SetActive(true);
		DisableButtons = false;
		rigidbody.centerOfMass = new Vector3(0, 0.5f, 0);
		waterFall.audio.mute = false;
		alarm.audio.mute = false;
		// Counts every level start, including restarts that reload the same scene.
		PlayerPrefs.SetInt("LevelsPlayed", PlayerPrefs.GetInt("LevelsPlayed") + 1);
		WheelTouched = false;
		// GUI coordinates with origin top-left: a square whose side is a quarter of screen width;
		// on 1920x1080 it sits at (38.4, 594) with side 480.
		SteerWheelRect = new Rect(Screen.width * 0.02f, Screen.height * 0.55f, Screen.width * 0.25f, Screen.width * 0.25f);
		// Stored in touch coordinates (origin bottom-left) by flipping y: for that screen (278.4,
		// 1080 - 594 - 240) = (278.4, 246), so it compares directly with touch.position.
		SteerWheelCenter = new Vector2(SteerWheelRect.x + SteerWheelRect.width * 0.5f, Screen.height - SteerWheelRect.y - SteerWheelRect.height * 0.5f);

		SteerWheelAngle = 0;

		if (PlayerPrefs.GetInt("Sound") == 0) {
			AudioListener.volume = 0;
		} else {
			AudioListener.volume = 1;
		}

		// Integer math: a 1920-wide screen gives 28800/1000 = 28.
		skin.label.fontSize = Screen.width * 15 / 1000;
	}

	void Awake(){

		// Start toggles and reads the GUITextures cached below, so this must run first; a child
		// missing from the prefab makes FindChild return null and GetComponent throw.
		Buttons = Instantiate(Resources.Load("Buttons", typeof(GameObject))) as GameObject;
		 
		AccTexture = Buttons.transform.FindChild("Acc").GetComponent<GUITexture>();
		ReverseT = Buttons.transform.FindChild("Reverse").GetComponent<GUITexture>();
		BrakeTexture = Buttons.transform.FindChild("Brake").GetComponent<GUITexture>();
		PauseT = Buttons.transform.FindChild("Pause").GetComponent<GUITexture>();
		waterFallT = Buttons.transform.FindChild("Water").GetComponent<GUITexture>();
		alarmT = Buttons.transform.FindChild("Alarm").GetComponent<GUITexture>();
		alarmActiveT = Buttons.transform.FindChild("AlarmActive").GetComponent<GUITexture>();
		waterFallActiveT = Buttons.transform.FindChild("WaterActive").GetComponent<GUITexture>();

		GPBG = Resources.Load("bgGP", typeof(Texture)) as Texture;
		GOBG = Resources.Load("bgLF", typeof(Texture)) as Texture;
		LCBG = Resources.Load("bgLC", typeof(Texture)) as Texture;

		truckHealthTex = Resources.Load("TruckHealth", typeof(Texture2D)) as Texture2D;
		gamePlayHelpTex = Resources.Load("Gameplay", typeof(Texture2D)) as Texture2D;
		stayAwayTex = Resources.Load("stay3", typeof(Texture2D)) as Texture2D;
		click = Resources.Load ("Sounds/Click", typeof(AudioClip)) as AudioClip;
		back = Resources.Load ("Sounds/Back", typeof(AudioClip)) as AudioClip;
	}

	void Update () {

		if (truckHealthLerp) {
			// Aiming at 1.2 rather than 1 lets the value cross 1 after a finite number of frames,
			// roughly 180 at 1% per frame, where it snaps to 1 and the red tint ends.
			truckHealthVal = Mathf.Lerp(truckHealthVal, 1.2f, 0.01f);
			if (truckHealthVal >= 1) {
				truckHealthLerp = false;
				truckHealthVal = 1;
			}
			truckHealthTexColor = new Color(1, truckHealthVal, truckHealthVal);
		}

		if (closeToFire || closeToFire2) {
			if (positive) {
				// Same overshoot trick at 10% per frame: each half of the pulse takes about 17
				// frames.
				val = Mathf.Lerp(val, 1.2f, 0.1f);
				if (val >= 1) {
					val = 1;
					positive = false;
				}
			} else {
				val = Mathf.Lerp(val, -0.2f, 0.1f);
				if (val <= 0) {
					val = 0;
					positive = true;
					// After leaving the danger area the overlay is removed only at the bottom of a
					// fade, so it never vanishes at full opacity.
					if (!closeToFire) {
						closeToFire2 = false;
					}
				}
			}
		}
		if ( GameOver || GamePaused || LevelCompleted) {
			// Buttons' active state serves as a once-only guard for hiding controls and muting;
			// the resume buttons in OnGUI reactivate and unmute them.
			if (Buttons.activeInHierarchy) {
				Buttons.SetActive(false);
				FireScript.paused = true;
				waterFall.audio.mute = true;
				alarm.audio.mute = true;
			}
		}

		// Two danger rings around the fire: 8 to 15 units costs 0.1 health per frame, under 8
		// costs 0.3 per frame. The cost is per frame, not per second, so the drain speeds up with
		// frame rate; it is scaled by timeScale, so nothing drains while a menu has stopped time.
		if (Vector3.Distance(transform.position, firePlace.transform.position) < 15 && Vector3.Distance(transform.position, firePlace.transform.position) >= 8) {
			truckHealth -= 0.1f * Time.timeScale;
			truckHealthLerp = true;
			truckHealthVal = 0;
			// Either flag off means the vehicle has just come into range, so the pulse restarts
			// from full opacity, fading down.
			if (!closeToFire || !closeToFire2) {
				closeToFire = true;
				closeToFire2 = true;
				val = 1;
				positive = false;
			}
		} else if (Vector3.Distance(transform.position, firePlace.transform.position) < 8) {
			truckHealth -= 0.3f * Time.timeScale;
			truckHealthLerp = true;
			truckHealthVal = 0;
			if (!closeToFire || !closeToFire2) {
				closeToFire = true;
				closeToFire2 = true;
				val = 1;
				positive = false;
			}
		} else {
			// Only closeToFire is cleared here; closeToFire2 is cleared by the pulse code at its
			// next minimum.
			if (closeToFire) {
				closeToFire = false;
			}
		}

		// Clamping makes the exact equality test below reachable.
		if (truckHealth < 0) {
			truckHealth = 0;
		}

		truckHealthTexWidth = Mathf.Lerp(truckHealthTexWidth, truckHealth / 100, 0.1f);

		// zeroHealth makes the explosion run once and disables the touch controls; game over
		// follows 5 seconds later through CallGameOver.
		if (truckHealth == 0 && !zeroHealth && !GameOver) {
			zeroHealth = true;
			rigidbody.AddForce(transform.up * 1000000);
			audio.PlayOneShot(blastSFX);
			Instantiate(blastEff, waterFall.transform.position + new Vector3(0, -1, 4), transform.rotation);
			Invoke("CallGameOver", 5f);
		}

		if (!timerStart) {
			if (started) {
				if (Input.anyKeyDown) {
					timerStart = true;
				}
			}
		}

		// Makes the previous frame's speed positive for the engine pitch; CurrentSpeed is
		// recomputed with its sign further down, and the touch handlers see that signed value.
		if (CurrentSpeed < 0) {
			CurrentSpeed = - CurrentSpeed;
		}
			
		// Example: speed 30 gives pitch 2.5; speed 50 gives 3.5, capped to 3.
		audio.pitch = 1 + CurrentSpeed / 20;
		if (audio.pitch > 3) {
			audio.pitch = 3;
		}

		// GetKey is true on every frame the key is held, so holding Escape keeps the pause set.
		if (Input.GetKey(KeyCode.Escape))
		{
			GamePaused = true;

		}
		if (timerStart) {
			if (!GameOver && !levelClear) {
				GoalTimer -= Time.deltaTime;
			}
		}
		// The offer happens at most once per scene load, with 10 seconds or less left, fire health
		// above 1500, and the AdCallerScript on AdCallerObject reporting a video; it appears on
		// the pause screen.
		if (GoalTimer <= 10 && GoalTimer > 0 && FireScript.fireHealth > 1500 && !GamePaused && !rewardVideo && !done) {
			if (GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().isRewardVideo()) {
				GamePaused = true;
				rewardVideo = true;
				done = true;
			}
		}

		// Example: 75.5 seconds gives 1, 15 and 7550 % 100 = 50, shown as 01:15:50.
		mins = (int)(GoalTimer / 60);
		secs = (int)(GoalTimer % 60);
		frac = (int)((GoalTimer * 100) % 100);


		Timertxt.text = string.Format("{0:00}:{1:00}:{2:00}", mins, secs, frac);


		// Timeout ends the game at once unless the vehicle has exploded, in which case
		// CallGameOver does it.
		if (GoalTimer <= 0 && !levelClear && !GameOver && !zeroHealth) {
			GameOver = true;
		}

		// Taken from the front-left wheel alone and rounded; radius 0.5 at 300 rpm gives
		// 6*0.5*300*60/1000 = 54, negative when the wheel turns backward.
		CurrentSpeed = 6 * FL.radius * FL.rpm * 60 / 1000; 
		CurrentSpeed =Mathf.Round(CurrentSpeed);


		// Example: a wheel turned to 300 degrees steers the colliders by 15.
		steerAngle = SteerWheelAngle/20;


		FL.steerAngle = steerAngle;
		FR.steerAngle = steerAngle;

		// rpm/60 turns per second times 360 degrees, so 60 rpm turns a mesh 6 degrees in a 1/60 s
		// frame; front meshes spin about z, rear about x.
		FR_Transform.Rotate(0, 0, (FR.rpm / 60) * 360 * Time.deltaTime);
		FL_Transform.Rotate(0, 0, (FL.rpm / 60) * 360 * Time.deltaTime);

		RL_Transform.Rotate((RL.rpm / 60) * 360 * Time.deltaTime, 0, 0);
		RR_Transform.Rotate((RR.rpm / 60) * 360 * Time.deltaTime, 0, 0);

		// Rewriting the front Euler angles keeps the z spin and replaces y with the steer angle,
		// so steering never accumulates.
		FR_Transform.localEulerAngles = new Vector3(0, steerAngle, FR_Transform.localEulerAngles.z);
		FL_Transform.localEulerAngles = new Vector3(0, steerAngle, FL_Transform.localEulerAngles.z);


		if (!zeroHealth && !GameOver && !LevelCompleted && !GamePaused) {

			// Buttons act only on Stationary touches; on a Began frame or while a finger reports
			// Moved, the colliders keep the torques last set.
			foreach (  Touch touch in Input.touches)
			{


				if (touch.phase == TouchPhase.Began && PauseT.HitTest(touch.position)) {
					if (!GameOver && !LevelCompleted) {
						GamePaused = true;
						audio.PlayOneShot(click);
						PlayerPrefs.SetInt("Pause", 1);
					}
				}

				if (touch.phase == TouchPhase.Stationary && ReverseT.HitTest(touch.position) && !DisableButtons) {


					// While above ReverseTopSpeed, drive backward with -500*deltaTime (about -8.3
					// at 60 fps); if still rolling forward, the brake of 100 below overrides the 0
					// just set.
					if (CurrentSpeed > ReverseTopSpeed) {
						FL.motorTorque = -500 * Time.deltaTime;
						FR.motorTorque = -500 * Time.deltaTime;
						RL.motorTorque = -500 * Time.deltaTime;
						RR.motorTorque = -500 * Time.deltaTime;

						FL.brakeTorque = 0;
						FR.brakeTorque = 0;
						RL.brakeTorque = 0;
						RR.brakeTorque = 0;
					} else {
						FL.motorTorque = 0;
						FR.motorTorque = 0;
						RL.motorTorque = 0;
						RR.motorTorque = 0;

					}

					if (CurrentSpeed > 0) {
						FL.brakeTorque = 100;
						FR.brakeTorque = 100;
						RL.brakeTorque = 100;
						RR.brakeTorque = 100;

					}
				} else if (touch.phase == TouchPhase.Ended && ReverseT.HitTest(touch.position)) {

					FL.motorTorque = 0;
					FR.motorTorque = 0;
					RL.motorTorque = 0;
					RR.motorTorque = 0;
					FL.brakeTorque = 10;
					FR.brakeTorque = 10;
					RL.brakeTorque = 10;
					RR.brakeTorque = 10;
				}

				if (touch.phase == TouchPhase.Stationary && AccTexture.HitTest(touch.position) && !DisableButtons) {
					// Drives forward up to TopSpeed, 65 from Start; rolling backward brakes hard
					// instead.
					if (CurrentSpeed <= TopSpeed) {
						FL.motorTorque = 500 * Time.deltaTime;
						FR.motorTorque = 500 * Time.deltaTime;
						RL.motorTorque = 500 * Time.deltaTime;
						RR.motorTorque = 500 * Time.deltaTime;

						FL.brakeTorque = 0;
						FR.brakeTorque = 0;
						RL.brakeTorque = 0;
						RR.brakeTorque = 0;
					} else {
						FL.motorTorque = 0;
						FR.motorTorque = 0;
						RL.motorTorque = 0;
						RR.motorTorque = 0;

					}
					if (CurrentSpeed < 0) {
						FL.brakeTorque = 100;
						FR.brakeTorque = 100;
						RL.brakeTorque = 100;
						RR.brakeTorque = 100;
					}
				} else if (touch.phase == TouchPhase.Ended && AccTexture.HitTest(touch.position)) {
					FL.motorTorque = 0;
					FR.motorTorque = 0;
					RL.motorTorque = 0;
					RR.motorTorque = 0;
					FL.brakeTorque = 10;
					FR.brakeTorque = 10;
					RL.brakeTorque = 10;
					RR.brakeTorque = 10;
				}



				if (touch.phase == TouchPhase.Stationary && BrakeTexture.HitTest(touch.position)) {
					FL.brakeTorque = 20;
					FR.brakeTorque = 20;
					RL.brakeTorque = 20;
					RR.brakeTorque = 20;

				}else if(touch.phase == TouchPhase.Ended && BrakeTexture.HitTest(touch.position)){
					// Releasing the brake clears all four brakes, including the light brake left
					// by the drive buttons.
					FL.brakeTorque = 0;
					FR.brakeTorque = 0;
					RL.brakeTorque = 0;
					RR.brakeTorque = 0;
				}

				// Holding either water texture starts emission and shows the active texture;
				// emission stops only when a touch ends or is cancelled over the active texture.
				if (touch.phase == TouchPhase.Stationary && (waterFallT.HitTest(touch.position) || waterFallActiveT.HitTest(touch.position))) {
					if (!waterFall.particleEmitter.emit) {
						waterFall.particleEmitter.emit = true;
						waterFallT.gameObject.SetActive(false);
						waterFallActiveT.gameObject.SetActive(true);
					}
					if (!waterFall.audio.isPlaying) {
						waterFall.audio.Play();
					}
				} else {
					if (waterFall.particleEmitter.emit) {
						if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && waterFallActiveT.HitTest(touch.position)) {
						
							waterFall.particleEmitter.emit = false;
							waterFallT.gameObject.SetActive(true);
							waterFallActiveT.gameObject.SetActive(false);
							waterFall.audio.Stop();
						}
					}
				}

				// Each new touch on either alarm texture flips the alarm, and the texture swap
				// shows the current state.
				if (touch.phase == TouchPhase.Began && (alarmT.HitTest(touch.position) || alarmActiveT.HitTest(touch.position))) {
					alarmON = !alarmON;
					alarm.SetActive(alarmON);
					if (alarmON) {
						alarm.audio.Play();
					} else {
						alarm.audio.Stop();
					}
					alarmT.gameObject.SetActive(!alarmON);
					alarmActiveT.gameObject.SetActive(alarmON);
				} 
				
			}
		}
		if (WheelTouched)
		{
			foreach ( Touch touch in Input.touches)
			{
				if (touch.fingerId == touchId)
				{
					touchPos = touch.position;
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						// The release frame still applies the last position before steering stops.
						WheelTouched = false;
					}
				}
			}
			
			// Vector2.Angle is unsigned, 0 to 180 from up, so the side decides the sign: on the
			// right, moving from 30 to 50 degrees adds 20; on the left the same change subtracts
			// 20.
			float angle = Vector2.Angle(Vector2.up, touchPos - SteerWheelCenter);
			// Within 20 pixels of center no rotation is applied, though the reference angle below
			// is still updated.
			if (Vector2.Distance(touchPos, SteerWheelCenter) > 20)
			{
				if (touchPos.x > SteerWheelCenter.x)
				{
					SteerWheelAngle += angle - SteerWheelTempAngle;
				}
				else
				{
					SteerWheelAngle -= angle - SteerWheelTempAngle;
				}
			}
			
			if (SteerWheelAngle > SteerMaxAngle)
			{
				SteerWheelAngle = SteerMaxAngle;
			}
			else if (SteerWheelAngle < -SteerMaxAngle)
			{
				SteerWheelAngle = -SteerMaxAngle;
			}
			
			SteerWheelTempAngle = angle;
		}
		else
		{
			foreach ( Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began)
				{
					// Touch y is flipped to match the GUI-space rect.
					if (SteerWheelRect.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
					{
						WheelTouched = true;
						SteerWheelTempAngle = Vector2.Angle(Vector2.up, touch.position - SteerWheelCenter);
						touchId = touch.fingerId;
					}
				}
			}
			
			if (!Mathf.Approximately(0, SteerWheelAngle))
			{
				// Example: at 100 degrees with a 0.02 s frame the step is 400*0.02 = 8, giving 92;
				// a remainder smaller than one step snaps to 0 rather than overshooting.
				float deltaAngle = WheelBackSpeed * Time.deltaTime;
				if (Mathf.Abs(deltaAngle) > Mathf.Abs(SteerWheelAngle))
				{
					SteerWheelAngle = 0;
				}
				else
				{
					if (SteerWheelAngle > 0)
					{
						SteerWheelAngle -= deltaAngle;
					}
					else
					{
						SteerWheelAngle += deltaAngle;
					}
				}
			}
		}
	}

	/// <summary>
	/// Target of the delayed Invoke after the explosion.
	/// </summary>
	void CallGameOver(){
		GameOver = true;
	}

	void OnTriggerEnter (Collider box)
	{
		 
	}



	/// <summary>
	/// Any collision except objects tagged Terrain or Road costs 15 health and restarts the red
	/// tint; seven hits from full health reach -5, clamped to 0, which triggers the explosion in
	/// Update.
	/// </summary>
	void OnCollisionEnter(Collision box) {
		if (box.gameObject.tag != "Terrain" && box.gameObject.tag != "Road") {
			audio.PlayOneShot(CarCrash);
			truckHealth -= 15;
			truckHealthLerp = true;
			truckHealthVal = 0;
			if (truckHealth < 0) {
				truckHealth = 0;
			}
		}
	}

	void OnGUI()
	{
		if (started && !GamePaused && !GameOver && !LevelCompleted) {
			GUI.color = truckHealthTexColor;
			// The negative width draws the bar leftward from 0.3365 of screen width, so as health
			// falls its left end moves toward a fixed right edge.
			GUI.DrawTexture(new Rect(Screen.width * 0.3365f, Screen.height * 0.0675f, -Screen.width * 0.2425f * truckHealthTexWidth, Screen.height * 0.02f), truckHealthTex);
			GUI.color = normalColor;
		}

		if (started && !timerStart) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), gamePlayHelpTex);
		}
		GUI.skin = skin;
		// The pause screen reasserts timeScale 0 and mute on every OnGUI pass; buttons take their
		// styles by index from skin.customStyles.
		if (GamePaused) {
			audio.mute = true;
			Time.timeScale=0;


			GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height),GPBG);



			// Resume undoes what Update and this block muted, hid and paused.
			if (GUI.Button(new Rect(Screen.width * 0.18f, Screen.height * 0.65f, Screen.width * 0.2f, Screen.height * 0.08f), string.Empty, skin.customStyles[0])) {
				Time.timeScale=1;
				GamePaused=false;
				Buttons.SetActive(true);
				waterFall.audio.mute = false;
				alarm.audio.mute = false;
				FireScript.paused = false;
				audio.mute = false;
				audio.PlayOneShot(back);
			}
			if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.65f, Screen.width * 0.2f, Screen.height * 0.08f), string.Empty, skin.customStyles[10])) {
				Time.timeScale=1;
				GamePaused=false;
				audio.mute = false;
				audio.PlayOneShot(click);
				// Reloading the current scene runs Start again, which resets all state.
				Application.LoadLevel(Application.loadedLevel);
			}
			if (GUI.Button(new Rect(Screen.width * 0.62f, Screen.height * 0.65f, Screen.width * 0.2f, Screen.height * 0.08f), string.Empty, skin.customStyles[9])) {
				Time.timeScale=1;
				GamePaused=false;
				audio.mute = false;
				audio.PlayOneShot(click);
				Application.LoadLevel(1);
			}
			// Accepting adds 20 seconds and records the request but leaves the game paused for the
			// resume button; declining resumes at once.
			if (rewardVideo) {
				GUI.Label(new Rect(Screen.width * 0.19f, Screen.height * 0.35f, Screen.width, Screen.height * 0.3f), "WATCH REWARD VIDEO TO GET 20 EXTRA SECONDS.\n\n                         WATCH NOW ?", skin.label);
				if (GUI.Button(new Rect(Screen.width * 0.29f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.height * 0.08f), string.Empty, skin.customStyles[2])) {
					audio.mute = false;
					audio.PlayOneShot(click);
					GoalTimer += 20;
					PlayerPrefs.SetInt("RewardVideo", 1);
					GoogleAnalyticsV3.instance.LogEvent("Fire Truck", "Game Play", "Reward Video Request", 1);
					rewardVideo = false;
				}
				if (GUI.Button(new Rect(Screen.width * 0.51f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.height * 0.08f), string.Empty, skin.customStyles[3])) {
					Time.timeScale=1;
					GamePaused=false;
					Buttons.SetActive(true);
					waterFall.audio.mute = false;
					alarm.audio.mute = false;
					FireScript.paused = false;
					audio.mute = false;
					audio.PlayOneShot(back);
				}
			}
		}


		if (GameOver) {
			// gameOverAd writes the GameOver flag once per scene load.
			if (!gameOverAd) {
				gameOverAd = true;
				PlayerPrefs.SetInt("GameOver", 1);
			}
			if (!FireScript.paused) {
				FireScript.paused = true;
			}
			
			audio.mute = true;
			Time.timeScale=0;

			GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height),GOBG);

			Buttons.SetActive(false);

			if (GUI.Button(new Rect(Screen.width * 0.28f, Screen.height * 0.65f, Screen.width * 0.2f, Screen.height * 0.08f), string.Empty, skin.customStyles[10])) {
				Time.timeScale=1;
				GameOver=false;
				audio.mute = false;
				audio.PlayOneShot(click);
				Application.LoadLevel(Application.loadedLevel);
			}
			if (GUI.Button(new Rect(Screen.width * 0.53f, Screen.height * 0.65f, Screen.width * 0.2f, Screen.height * 0.08f), string.Empty, skin.customStyles[9])) {
				Time.timeScale=1;
				GameOver=false;
				audio.mute = false;
				audio.PlayOneShot(click);
				Application.LoadLevel(1);
			}
			
		} 



		if (LevelCompleted) {
			if (!FireScript.paused) {
				FireScript.paused = true;
			}

			audio.mute = true;
			Time.timeScale = 0;
			GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), LCBG);

			// Scene 11 gets no next-level button; completeLevel treats it as the final level.
			if (Application.loadedLevel != 11) {
				if (GUI.Button(new Rect(Screen.width * 0.18f, Screen.height * 0.65f, Screen.width * 0.2f, Screen.height * 0.08f), string.Empty, skin.customStyles[11])) {
					Time.timeScale = 1;
					LevelCompleted=false;
					audio.mute = false;
					audio.PlayOneShot(click);
					Application.LoadLevel(Application.loadedLevel + 1);
				}
			}
			if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.65f, Screen.width * 0.2f, Screen.height * 0.08f), string.Empty, skin.customStyles[10])) {
				Time.timeScale=1;
				LevelCompleted=false;
				audio.mute = false;
				audio.PlayOneShot(click);
				Application.LoadLevel(Application.loadedLevel);
			}
			if (GUI.Button(new Rect(Screen.width * 0.62f, Screen.height * 0.65f, Screen.width * 0.2f, Screen.height * 0.08f), string.Empty, skin.customStyles[9])) {
				Time.timeScale=1;
				LevelCompleted=false;
				audio.mute = false;
				audio.PlayOneShot(click);
				Application.LoadLevel(1);
			}
			
		}
		if (!GameOver && !GamePaused && !LevelCompleted && started) {
	
			// GUI.matrix is saved and restored so the rotation only affects the wheel texture.
			Matrix4x4 matrix = GUI.matrix;
			GUIUtility.RotateAroundPivot(SteerWheelAngle, SteerWheelRect.center + steeringWheelPivotPos);
			GUI.DrawTexture(SteerWheelRect, steeringWheelTexture);
			GUI.matrix = matrix;
		}

		// Drawn last at alpha val, on top through depth -2.
		if (closeToFire2) {
			GUI.depth = -2;
			GUI.color = new Color(1, 1, 1, val);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), stayAwayTex);
		}
		

	}

	/// <summary>
	/// Stops the timer through levelClear and shows the completion screen 7 seconds later, unless
	/// the vehicle explodes in that time.
	/// </summary>
	public void level_complete()
	{
		levelClear = true;
		Invoke("completeLevel", 7f);
	}

	/// <summary>
	/// Writes LevelClear and an unlock key of UnlockedLevel plus the scene index; on scene 11 it
	/// writes GameComplete instead.
	/// </summary>
	void completeLevel(){
		if (!zeroHealth) {
			LevelCompleted = true;
			PlayerPrefs.SetInt("LevelClear", 1);
			if (Application.loadedLevel != 11) {
				PlayerPrefs.SetString("UnlockedLevel" + Application.loadedLevel.ToString(), "TRUE");
			} else {
				PlayerPrefs.SetString("GameComplete", "TRUE");
			}
		}
	}
}
