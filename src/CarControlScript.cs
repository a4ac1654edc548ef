/*
 * Drives a vehicle through a timed level. Each frame, Update turns keyboard, mouse and touch input
 * into motor, brake and steering values on four WheelColliders, spins the wheel meshes, and
 * refreshes the speed, crash and countdown texts. Stop triggers set DoorOpen or DoorClose, which
 * show the door buttons. Pressing a door button, or A or B, swaps to a passenger camera and
 * enables four PatrolMecScript components for the current stop. Update then waits for the
 * passenger objects to go inactive, restores MainCam, and moves Stops and the Nav objects along.
 * OnGUI freezes Time.timeScale under the pause, game-over and level-complete screens, and during
 * play draws the steering wheel whose angle the touch code sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarControlScript : MonoBehaviour {

	/// <summary>
	/// These three flags are set true together with the matching pause, game-over or level-clear
	/// state and are never cleared in this class.
	/// </summary>
	public bool IsPauseAd;
	public bool IsGameOverAd;
	public bool IsLevelClearAd;
	public GUISkin skin;
	public AudioClip CarCrash;
	/// <summary>
	/// OnCollisionEnter adds one for each hit on a trafficCar-tagged object, and Update ends the
	/// game once this exceeds 5, so on the sixth crash.
	/// </summary>
	public int Crashes;
	public GameObject Arrow;
	public GameObject ArrowEnd;
	public GameObject Arrow1;
	public GameObject ArrowEnd1;
	public GameObject MainCam;
	public GameObject PessengerCam;
	public GameObject PessengerOutCam;
	public GameObject OtherPessengerCam;
	public GameObject OtherPessengerOutCam;
	//for car
	public WheelCollider FL;
	public WheelCollider FR;
	public WheelCollider RL;
	public WheelCollider RR;
	public GameObject PessengersIn;
	public GameObject PessengersOut;
	public GameObject OtherPessengersIn;
	public GameObject OtherPessengersOut;
	public Transform FL_Transform;
	public Transform FR_Transform;
	public Transform RL_Transform;
	public Transform RR_Transform;
	/// <summary>
	/// Front steer angle in degrees, recomputed each frame as SteerWheelAngle / 20; at the default
	/// SteerMaxAngle of 500 it reaches ±25.
	/// </summary>
	public float steerAngle ;
	/// <summary>
	/// Compared with CurrentSpeed, the rounded value shown in SpeedText, so it is in the same
	/// units.
	/// </summary>
	public float TopSpeed;
	/// <summary>
	/// Reverse torque is applied only while CurrentSpeed is above this value.
	/// </summary>
	public float ReverseTopSpeed;
	public float CurrentSpeed;
	public GUITexture AccTexture;
	public GUITexture BrakeTexture;
	public GUITexture ReverseT;
	public GUITexture DoorT;
	public GUITexture DoorCloseT;
	public GUITexture PauseT;
	public Texture BusonTop;
	public Texture BusStopT;
	
	/// <summary>
	/// Toggled by a click on ReverseT; chooses whether the mouse-held accelerator pushes forward or
	/// backward.
	/// </summary>
	public bool Reverse;
	/// <summary>
	/// These follow the BusStop and BusStopEnd triggers and decide each frame whether the door
	/// buttons are shown and accept touches.
	/// </summary>
	bool DoorOpen;
	bool DoorClose;
	/// <summary>
	/// Set when passengers are let off; while EndPessengers is also inactive, Update advances
	/// Stops.
	/// </summary>
	bool TakeOffPessenger;
	
	public Transform CoM;
	public Texture2D steeringWheelTexture;
	/// <summary>
	/// Limit for SteerWheelAngle in degrees in either direction; the drawn wheel turns through this
	/// same angle.
	/// </summary>
	public float SteerMaxAngle = 500;
	float SteerWheelAngle = 0;
	public float SteerWheelSize = 256;
	public Vector2 steeringWheelPivotPos = Vector2.zero;
	
	/// <summary>
	/// Degrees per second by which the wheel turns back to centre once no finger holds it.
	/// </summary>
	public float WheelBackSpeed = 200;
	
	public bool WheelTouched;
    /// <summary>
    /// fingerId of the touch holding the wheel; while WheelTouched is true, only that touch moves
    /// it.
    /// </summary>
    int touchId = -1;
	
	/// <summary>
	/// SteerWheelRect uses GUI coordinates, where y runs down, while SteerWheelCenter is the same
	/// centre in touch coordinates, where y runs up.
	/// </summary>
	Rect SteerWheelRect;
	Vector2 SteerWheelCenter;
	/// <summary>
	/// Finger angle from the previous frame; the change from it is added to SteerWheelAngle.
	/// </summary>
	float SteerWheelTempAngle;
	Vector2 touchPos;
	bool LevelCompleted;
	bool GameOver;
	
	public GameObject Buttons;
	public GameObject Pessengers;
	public GameObject EndPessengers;
	/// <summary>
	/// Stays within 1..3: it starts at 1, is only raised or set to 2, and Update clamps it at 3. A
	/// value of 1 selects the first passenger groups and cameras; any higher value selects the
	/// Other ones.
	/// </summary>
	public int Stops = 1;
	/// <summary>
	/// Shared two-second countdown before MainCam returns after boarding.
	/// </summary>
	float timer = 2f;
	public GameObject OtherPessengers;
	public GameObject OtherEndPessengers;
	/// <summary>
	/// Set only by the second let-off action; once OtherEndPessengers is inactive, this completes
	/// the level.
	/// </summary>
	public bool pessengerDone;
	public PatrolMecScript PetrolScript;
	public PatrolMecScript PetrolScript2;
	public PatrolMecScript PetrolScript3;
	public PatrolMecScript PetrolScript4;
	public PatrolMecScript PetrolScriptOut;
	public PatrolMecScript PetrolScriptOut2;
	public PatrolMecScript PetrolScriptOut3;
	public PatrolMecScript PetrolScriptOut4;
	public PatrolMecScript OtherPetrolScript;
	public PatrolMecScript OtherPetrolScript2;
	public PatrolMecScript OtherPetrolScript3;
	public PatrolMecScript OtherPetrolScript4;
	public PatrolMecScript OtherPetrolScriptOut;
	public PatrolMecScript OtherPetrolScriptOut2;
	public PatrolMecScript OtherPetrolScriptOut3;
	public PatrolMecScript OtherPetrolScriptOut4;
	
	
	
	public Text SpeedText;
	public Text Crashtxt;
	public Text Timertxt;
	/// <summary>
	/// Seconds left; the game ends when this drops below zero.
	/// </summary>
	public float GoalTimer = 150f; 
	int mins; 
	int secs; 
	int frac;
	
	bool GamePaused;
	
	public Texture GPBG, LCBG, GOBG;
	/// <summary>
	/// True while a passenger camera sequence runs; it blocks pedal input, and the boarding
	/// branches in Update clear it.
	/// </summary>
	public bool DisableButtons;
	/// <summary>
	/// Finds the sixteen PatrolMecScript components by hierarchy path, so the scene must hold
	/// objects with exactly these names; Update enables them when a door action runs.
	/// </summary>
	void Start () {
		PetrolScript= GameObject.Find("PessengersIn/Audience").GetComponent<PatrolMecScript>();
		PetrolScript2= GameObject.Find("PessengersIn/Audience 1").GetComponent<PatrolMecScript>();
		PetrolScript3= GameObject.Find("PessengersIn/Audience 2").GetComponent<PatrolMecScript>();
		PetrolScript4= GameObject.Find("PessengersIn/Audience 5").GetComponent<PatrolMecScript>();
		
		PetrolScriptOut= GameObject.Find("PessengersOut/Audience").GetComponent<PatrolMecScript>();
		PetrolScriptOut2= GameObject.Find("PessengersOut/Audience 1").GetComponent<PatrolMecScript>();
		PetrolScriptOut3= GameObject.Find("PessengersOut/Audience 2").GetComponent<PatrolMecScript>();
		PetrolScriptOut4= GameObject.Find("PessengersOut/Audience 5").GetComponent<PatrolMecScript>();
		
		
		OtherPetrolScript= GameObject.Find("BusStop1/OtherPessengersIn/Audience").GetComponent<PatrolMecScript>();
		OtherPetrolScript2= GameObject.Find("BusStop1/OtherPessengersIn/Audience 1").GetComponent<PatrolMecScript>();
		OtherPetrolScript3= GameObject.Find("BusStop1/OtherPessengersIn/Audience 2").GetComponent<PatrolMecScript>();
		OtherPetrolScript4= GameObject.Find("BusStop1/OtherPessengersIn/Audience 5").GetComponent<PatrolMecScript>();
		
		OtherPetrolScriptOut= GameObject.Find("BusStopEnd1/OtherPessengersOut/Audience").GetComponent<PatrolMecScript>();
		OtherPetrolScriptOut2= GameObject.Find("BusStopEnd1/OtherPessengersOut/Audience 1").GetComponent<PatrolMecScript>();
		OtherPetrolScriptOut3= GameObject.Find("BusStopEnd1/OtherPessengersOut/Audience 2").GetComponent<PatrolMecScript>();
		OtherPetrolScriptOut4= GameObject.Find("BusStopEnd1/OtherPessengersOut/Audience 5").GetComponent<PatrolMecScript>();
		
		Nav2.SetActive(false);
		
		// Time.timeScale is global and survives scene loads, so it is reset here to make the scene
		// start running.
		Time.timeScale = 1;
		Buttons.SetActive(true);
		PessengersOut.SetActive(false);
		OtherPessengersOut.SetActive(false);
		// Places the centre of mass 0.5 units above the body origin, which makes the vehicle less
		// prone to rolling over.
		rigidbody.centerOfMass = new Vector3(0f, 0.5f, 0f);
		WheelTouched = false;
		// With the default SteerWheelSize of 256, the rect is at x = 26, 296 pixels above the
		// bottom edge, and 256 pixels square.
		SteerWheelRect = new Rect(SteerWheelSize -230 , Screen.height - SteerWheelSize - 40, SteerWheelSize , SteerWheelSize);
		// The y value is flipped from GUI to touch coordinates; with the defaults the centre is
		// (154, 168) measured from the bottom-left corner.
		SteerWheelCenter = new Vector2(SteerWheelRect.x + (SteerWheelRect.width * 0.5f), Screen.height -SteerWheelRect.y - (SteerWheelRect.height * 0.5f));
		SteerWheelAngle = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{	if (PlayerPrefs.GetInt("Sound")==0)
		 {
		 	audio.mute = true;
		 } else {
		 		audio.mute = false;
		 		}
		// Pitch rises with speed: 30 gives 1 + 30/20 = 2.5, while 50 would give 3.5, which the
		// next line caps at 3.
		audio.pitch = 1 + CurrentSpeed/20;
		if (audio.pitch>3) { audio.pitch = 3 ;}
		if(Input.GetKey(KeyCode.Escape))
		{
			GamePaused = true;
			IsPauseAd = true;
		}
		// For example, GoalTimer 75.456 gives mins 1, secs 15 and frac 45 (from 7545.6 % 100),
		// shown as 01:15:45.
		GoalTimer -= Time.deltaTime;   
		mins = (int)(GoalTimer / 60);   
		secs = (int)(GoalTimer % 60);   
		frac = (int)((GoalTimer * 100) % 100);
		Timertxt.text = string.Format("{0:00}:{1:00}:{2:00}", mins, secs, frac);
		
		// This only sets the flags; OnGUI then freezes time and draws the game-over screen.
		if(GoalTimer<0 || Crashes >5)
		{
			GameOver = true;
			IsGameOverAd=true;
		}
		// While these boarding passengers are inactive and Stops is 1, the shared two-second timer
		// counts down before the main camera comes back. The branch for the other stop counts down
		// the same timer, which the second boarding sets back to 2 s.
		if(!Pessengers.activeInHierarchy && Stops==1)
		{
			timer-=Time.deltaTime;
			if(timer<0)
			{
				DisableButtons = false;
				MainCam.SetActive(true);
				PessengerCam.SetActive(false);
				Debug.Log("ppsp");
				if(Stops==1)
				{
					Nav1.SetActive(false);
					Nav2.SetActive(true);
				}
				
			}
		}
		// Runs every frame: whenever EndPessengers is inactive, MainCam is forced back on, and
		// after the first stop Nav2 gives way to Nav3.
		if(!EndPessengers.activeInHierarchy)
		{
			
			MainCam.SetActive(true);
			PessengerOutCam.SetActive(false);
			if(Stops>1)
			{
				Nav2.SetActive(false);
				Nav3.SetActive(true);
			}
		}
		
		// Unlike the first branch, this clears DisableButtons at once instead of after the
		// countdown.
		if(!OtherPessengers.activeInHierarchy)
		{
			DisableButtons = false;
			timer-=Time.deltaTime;
			if(timer<0)
			{
				MainCam.SetActive(true);
				OtherPessengerCam.SetActive(false);
				Debug.Log("ppsp");
				if(Stops>1)
				{
					Nav3.SetActive(false);
					Nav4.SetActive(true);
				}
				
			}
		}
		
		// Completion needs both OtherEndPessengers inactive and pessengerDone set.
		if(!OtherEndPessengers.activeInHierarchy)
		{
			MainCam.SetActive(true);
			OtherPessengerOutCam.SetActive(false);
			if(pessengerDone)
			{
				LevelCompleted = true;
				IsLevelClearAd = true;
				// Finishing bus scene n records L(n-1)Completed, which unlocks the next page of
				// the level selection.
				PlayerPrefs.SetInt("L" + (Application.loadedLevel - 1) + "Completed",1);
			}
		}
		
		// While both conditions hold, this runs every frame: in scenes from index 2 onward, Stops
		// climbs by one per frame until the clamp below holds it at 3, while scenes 0 and 1 set it
		// to 2.
		if(TakeOffPessenger && !EndPessengers.activeInHierarchy)
		{	
			MainCam.SetActive(true);
			PessengerOutCam.SetActive(false);
			if(Application.loadedLevel>=2)
			{
				Stops++;
			}else
			{
				Stops=2;
			}
		}
		if(Stops>3)
		{
			Stops=3;
		}
		
		// A and B are keyboard routes to the same boarding and let-off actions as the door
		// touches, but they skip the door buttons' enabled check and leave DisableButtons unset.
		if(Input.GetKey(KeyCode.A))
		{
			if(Stops==1)
			{
			MainCam.SetActive(false);
			PessengerCam.SetActive(true);
			PetrolScript.enabled = true;
			PetrolScript2.enabled = true;
			PetrolScript3.enabled = true;
			PetrolScript4.enabled = true;
			}else
			{
				MainCam.SetActive(false);
				OtherPessengerCam.SetActive(true);
				timer = 2f;
			OtherPetrolScript.enabled = true;
			OtherPetrolScript2.enabled = true;
			OtherPetrolScript3.enabled = true;
			OtherPetrolScript4.enabled = true;
			}
		}
		
		if(Input.GetKey(KeyCode.B))
		{
			if(Stops==1)
			{
				PessengersOut.SetActive(true);
				MainCam.SetActive(false);
				PessengerOutCam.SetActive(true);
				PetrolScriptOut.enabled = true;
				PetrolScriptOut2.enabled = true;
				PetrolScriptOut3.enabled = true;
				PetrolScriptOut4.enabled = true;
				TakeOffPessenger = true;
			}else
			{
				OtherPessengersOut.SetActive(true);
				MainCam.SetActive(false);
				OtherPessengerOutCam.SetActive(true);
				OtherPetrolScriptOut.enabled = true;
				OtherPetrolScriptOut2.enabled = true;
				OtherPetrolScriptOut3.enabled = true;
				OtherPetrolScriptOut4.enabled = true;
				TakeOffPessenger = true;
				pessengerDone = true;
			}
		}
		
		Crashtxt.text = "Crashed: "+Crashes.ToString();
		
		// Each door button is shown only inside its matching trigger, and its enabled state also
		// gates its touch handling below.
		if(!DoorOpen)
		{
			DoorT.enabled = false;
		}else
		{
			DoorT.enabled = true;
		}
		if(!DoorClose)
		{
			DoorCloseT.enabled = false;
		}else
		{
			DoorCloseT.enabled = true;
		}
		
		// Takes 6 × radius as the distance per wheel turn, times rpm per minute, times 60 per
		// hour, divided by 1000; for example, radius 0.5 at 100 rpm gives 6 × 0.5 × 100 × 60 /
		// 1000 = 18.
		CurrentSpeed = 6 * FL.radius * FL.rpm * 60 /1000;
		CurrentSpeed = Mathf.Round(CurrentSpeed);
		SpeedText.text = "Speed: " + CurrentSpeed.ToString() + " km/h";
		
		steerAngle= SteerWheelAngle/20;
		
		// Keyboard brake: torque 100 from key down until key up, the same torque the touch brake
		// uses.
		if(Input.GetKeyDown(KeyCode.Space))
		{
			FL.brakeTorque = 100;
			FR.brakeTorque = 100;
			RL.brakeTorque = 100;
			RR.brakeTorque = 100;
		}
		
		if(Input.GetKeyUp(KeyCode.Space))
		{
			FL.brakeTorque = 0;
			FR.brakeTorque = 0;
			RL.brakeTorque = 0;
			RR.brakeTorque = 0;
		}
		
		
		
		if(!Reverse)
		{
		// Mouse path for the accelerator; touches are handled by the Stationary-phase branches
		// further down.
		if(Input.GetMouseButton(0) && AccTexture.HitTest(Input.mousePosition) && !DisableButtons)
		{
		// Torque is scaled by frame time, so the push per frame depends on the frame rate. Above
		// TopSpeed the motor is cut, as on the touch pedal.
		if(CurrentSpeed<=TopSpeed)
		{
		FL.motorTorque=500 * Time.deltaTime;
		FR.motorTorque=500 * Time.deltaTime;
		RL.motorTorque=500 * Time.deltaTime;
		RR.motorTorque=500 * Time.deltaTime;
		}else
		{
			FL.motorTorque=0;
			FR.motorTorque=0;
			RL.motorTorque=0;
			RR.motorTorque=0;
		}
		}
		}else{
		
		// Rolling backward gives negative rpm and so a negative CurrentSpeed; the push stops once
		// CurrentSpeed has fallen to ReverseTopSpeed.
		if(Input.GetMouseButton(0) && AccTexture.HitTest(Input.mousePosition) && !DisableButtons)
		{	
			if(CurrentSpeed>ReverseTopSpeed)
			{
			FL.motorTorque=-500 * Time.deltaTime;
			FR.motorTorque=-500 * Time.deltaTime;
			RL.motorTorque=-500 * Time.deltaTime;
			RR.motorTorque=-500 * Time.deltaTime;
			}else
			{
				FL.motorTorque=0;
				FR.motorTorque=0;
				RL.motorTorque=0;
				RR.motorTorque=0;
			}
		}
		
		}
		
		// This toggles once a press, in the frame the button goes down.
		if(Input.GetMouseButtonDown(0) && ReverseT.HitTest(Input.mousePosition))
		{
			Reverse = !Reverse;
		}
		
		
		FL.steerAngle = steerAngle;
		FR.steerAngle = steerAngle;
		
		// rpm / 60 × 360 is degrees per second, so 60 rpm over a 0.02 s frame turns the mesh 7.2
		// degrees.
		FR_Transform.Rotate(FR.rpm / 60 * 360 * Time.deltaTime,0,0);
		FL_Transform.Rotate(FL.rpm / 60 * 360 * Time.deltaTime,0,0);
		RL_Transform.Rotate(RL.rpm / 60 * 360 * Time.deltaTime,0,0);
		RR_Transform.Rotate(RR.rpm / 60 * 360 * Time.deltaTime,0,0);
		
		FR_Transform.localEulerAngles = new Vector3(0, steerAngle - FR_Transform.localEulerAngles.z, 0);
		FL_Transform.localEulerAngles = new Vector3(0, steerAngle - FL_Transform.localEulerAngles.z, 0);
		
		// Each touch is tested against every button on its own, so two fingers can work different
		// controls in one frame. Pedals react only to the Stationary and Ended phases, so a
		// sliding finger changes no torque.
		foreach(Touch t in Input.touches){
			 if (t.phase == TouchPhase.Began && PauseT.HitTest(t.position))
			{
				GamePaused = true;
				IsPauseAd = true;
			}
			
			// DoorT.enabled was set from DoorOpen earlier in this frame, so this touch counts only
			// inside a BusStop trigger.
			if (t.phase == TouchPhase.Began && DoorT.HitTest(t.position) && DoorT.enabled)
			{
				DisableButtons = true;
				if(Stops==1)
				{
				MainCam.SetActive(false);
				PessengerCam.SetActive(true);
				PetrolScript.enabled = true;
				PetrolScript2.enabled = true;
				PetrolScript3.enabled = true;
				PetrolScript4.enabled = true;
				}
				else
				{
					MainCam.SetActive(false);
					OtherPessengerCam.SetActive(true);
					timer = 2f;
					OtherPetrolScript.enabled = true;
					OtherPetrolScript2.enabled = true;
					OtherPetrolScript3.enabled = true;
					OtherPetrolScript4.enabled = true;
				}
				// This swap runs for both stops, whereas the A key never changes the Nav objects.
				Nav1.SetActive(false);
				Nav2.SetActive(true);
			}
			
			if (t.phase == TouchPhase.Began && DoorCloseT.HitTest(t.position)&& DoorCloseT.enabled)
			{
				DisableButtons = true;
					if(Stops==1)
			{
				PessengersOut.SetActive(true);
				MainCam.SetActive(false);
				PessengerOutCam.SetActive(true);
				PetrolScriptOut.enabled = true;
				PetrolScriptOut2.enabled = true;
				PetrolScriptOut3.enabled = true;
				PetrolScriptOut4.enabled = true;
				TakeOffPessenger = true;
			}else
			{
				OtherPessengersOut.SetActive(true);
				MainCam.SetActive(false);
				OtherPessengerOutCam.SetActive(true);
				OtherPetrolScriptOut.enabled = true;
				OtherPetrolScriptOut2.enabled = true;
				OtherPetrolScriptOut3.enabled = true;
				OtherPetrolScriptOut4.enabled = true;
				TakeOffPessenger = true;
				pessengerDone = true;
			}
					
				
			}

			// A stationary finger on ReverseT drives backward whatever Reverse is set to, and
			// releases the brakes so nothing holds the push back.
			if(t.phase==TouchPhase.Stationary && ReverseT.HitTest(t.position) && !DisableButtons)
			{
				if(CurrentSpeed>ReverseTopSpeed)
			{
			FL.motorTorque=-500 * Time.deltaTime;
			FR.motorTorque=-500 * Time.deltaTime;
			RL.motorTorque=-500 * Time.deltaTime;
			RR.motorTorque=-500 * Time.deltaTime;
				FL.brakeTorque = 0;
				FR.brakeTorque = 0;
				RL.brakeTorque = 0;
				RR.brakeTorque = 0;
			}else
			{
				FL.motorTorque=0;
				FR.motorTorque=0;
				RL.motorTorque=0;
				RR.motorTorque=0;
			}
			}
			else if(t.phase==TouchPhase.Ended && ReverseT.HitTest(t.position))
			{
				FL.motorTorque=0;
				FR.motorTorque=0;
				RL.motorTorque=0;
				RR.motorTorque=0;
			}
			

			if(t.phase==TouchPhase.Stationary && AccTexture.HitTest(t.position) && !DisableButtons)
			{
			if(CurrentSpeed<=TopSpeed)
			{
			FL.motorTorque=500 * Time.deltaTime;
			FR.motorTorque=500 * Time.deltaTime;
			RL.motorTorque=500 * Time.deltaTime;
			RR.motorTorque=500 * Time.deltaTime;
				FL.brakeTorque = 0;
				FR.brakeTorque = 0;
				RL.brakeTorque = 0;
				RR.brakeTorque = 0;
			}else
			{
				FL.motorTorque=0;
				FR.motorTorque=0;
				RL.motorTorque=0;
				RR.motorTorque=0;
			}

			}
			else if(t.phase==TouchPhase.Ended && AccTexture.HitTest(t.position))
			{
				FL.motorTorque=0;
				FR.motorTorque=0;
				RL.motorTorque=0;
				RR.motorTorque=0;
				FL.brakeTorque = 10;
				FR.brakeTorque = 10;
				RL.brakeTorque = 10;
				RR.brakeTorque = 10;
			}

			// Unlike the pedals, the brake is not blocked by DisableButtons.
			if(t.phase==TouchPhase.Stationary && BrakeTexture.HitTest(t.position))
			{
				FL.brakeTorque = 100;
				FR.brakeTorque = 100;
				RL.brakeTorque = 100;
				RR.brakeTorque = 100;
			}
			else if(t.phase==TouchPhase.Ended && BrakeTexture.HitTest(t.position))
			{
				FL.brakeTorque = 0;
				FR.brakeTorque = 0;
				RL.brakeTorque = 0;
				RR.brakeTorque = 0;
			}

		}
		
        // While a finger holds the wheel, the change in its angle around SteerWheelCenter adds to
        // SteerWheelAngle; otherwise the wheel returns to centre.
        if (WheelTouched) {                                    
            foreach(Touch t in Input.touches)
			{
			// When the holding touch ends, touchPos keeps its last position and is still used for
			// this frame's update.
			if(t.fingerId == touchId)
			{
            		touchPos = t.position;
            		if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
			{
					WheelTouched = false; 
            		}
			}
        	}
		
            // Vector2.Angle is unsigned, from 0 to 180 measured from straight up, so the finger's
            // side of the centre gives the direction. For example, moving from 30 to 50 degrees on
            // the right adds 20, and on the left subtracts 20.
            float tempSteerWheelAngle = Vector2.Angle( Vector2.up, touchPos - SteerWheelCenter);
            // Near the centre a tiny movement swings the angle widely, so positions within 20
            // pixels of it are ignored.
            if (Vector2.Distance(touchPos, SteerWheelCenter) > 20) 
			{                 
                if (touchPos.x > SteerWheelCenter.x) {                         
                    SteerWheelAngle += (tempSteerWheelAngle - SteerWheelTempAngle);
                }
                else {                       
                    SteerWheelAngle -= (tempSteerWheelAngle - SteerWheelTempAngle);
                }                    
            }
			if(SteerWheelAngle >SteerMaxAngle) 
			{
				SteerWheelAngle = SteerMaxAngle;
			}
			else if(SteerWheelAngle <- SteerMaxAngle) 
			{
				SteerWheelAngle = -SteerMaxAngle;
			}
            // Stored even inside the dead zone, so the next frame measures from the current
            // position.
            SteerWheelTempAngle = tempSteerWheelAngle;
        } 
		else 
		{                          
            foreach(Touch t in Input.touches) 
			{                          
                if (t.phase == TouchPhase.Began) 
				{               
                    // Touch y is flipped to GUI y before the test, because SteerWheelRect is in
                    // GUI coordinates.
                    if (SteerWheelRect.Contains(new Vector2(t.position.x, Screen.height - t.position.y))) 
					{                                      
                        WheelTouched = true; 
						// Records the grab angle, so the first held frame adds no jump.
						SteerWheelTempAngle= Vector2.Angle( Vector2.up, t.position - SteerWheelCenter);
                        touchId = t.fingerId;    
                    }
                }
            }
		
            if (!Mathf.Approximately(0, SteerWheelAngle)) 
			{ 
                // At the default 200 per second and 60 frames per second this is about 3.3 degrees
                // per frame; a smaller remaining angle snaps to 0 instead of overshooting.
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
	
	//Function to check if car enters within Trigger of BusStop.
	public GameObject BusStop1;
	public GameObject BusStop2;
	public GameObject BusStop3;
	public GameObject BusStop4;
	
	/// <summary>
	/// Update and the door touch move the active object along from Nav1 to Nav4; Start hides Nav2.
	/// </summary>
	public GameObject Nav1;
	public GameObject Nav2;
	public GameObject Nav3;
	public GameObject Nav4;
	/// <summary>
	/// The trigger's tag decides which door button appears. BusStop shows the boarding door and
	/// hides Arrow and Arrow1, while BusStopEnd shows the let-off door and hides the end arrows; in
	/// both cases all four stop objects take the BusonTop texture.
	/// </summary>
	void OnTriggerEnter(Collider box)
	{
		if(box.collider.tag == "BusStop")
		{
			DoorOpen = true;
			BusStop1.renderer.material.mainTexture = BusonTop;
			BusStop2.renderer.material.mainTexture = BusonTop;
			BusStop3.renderer.material.mainTexture = BusonTop;
			BusStop4.renderer.material.mainTexture = BusonTop;
			Arrow.SetActive(false);
			Arrow1.SetActive(false);
		}
		if(box.collider.tag == "BusStopEnd")
		{
			DoorClose = true;
			BusStop1.renderer.material.mainTexture = BusonTop;
			BusStop2.renderer.material.mainTexture = BusonTop;
			BusStop3.renderer.material.mainTexture = BusonTop;
			BusStop4.renderer.material.mainTexture = BusonTop;
			ArrowEnd.SetActive(false);
			ArrowEnd1.SetActive(false);
		}
	}
	
	/// <summary>
	/// Reverses OnTriggerEnter for the same tag, restoring BusStopT and the arrows.
	/// </summary>
	void OnTriggerExit(Collider box)
	{
		if(box.collider.tag=="BusStop")
		{
			DoorOpen = false;
			BusStop1.renderer.material.mainTexture = BusStopT;
			BusStop2.renderer.material.mainTexture = BusStopT;
			BusStop3.renderer.material.mainTexture = BusStopT;
			BusStop4.renderer.material.mainTexture = BusStopT;
			Arrow.SetActive(true);
			Arrow1.SetActive(true);
		}
		if(box.collider.tag=="BusStopEnd")
		{
			DoorClose = false;
			BusStop1.renderer.material.mainTexture = BusStopT;
			BusStop2.renderer.material.mainTexture = BusStopT;
			BusStop3.renderer.material.mainTexture = BusStopT;
			BusStop4.renderer.material.mainTexture = BusStopT;
			ArrowEnd.SetActive(true);
			ArrowEnd1.SetActive(true);
		}
	}
	
	/// <summary>
	/// Each hit on a trafficCar-tagged object plays CarCrash once and counts one crash.
	/// </summary>
	void OnCollisionEnter(Collision box)
	{
		if(box.gameObject.collider.tag == "trafficCar")
		{
			audio.PlayOneShot(CarCrash);
			Crashes++;
		}
	}
	
	/// <summary>
	/// Each end state freezes Time.timeScale at 0, and every button sets it back to 1 before
	/// resuming or loading, since the value would otherwise carry into the next scene.
	/// </summary>
	void OnGUI()
	{
		GUI.skin = skin;
		if(GamePaused)
		{
			audio.mute = true;
			Time.timeScale=0;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),GPBG);
			// Both the lower-right button (style 6) and the left button (style 0) only resume
			// play.
			if(GUI.Button(new Rect(Screen.width*0.8f,Screen.height*0.9f,Screen.width*0.15f,Screen.height*0.09f),string.Empty,skin.customStyles[6]))
			{
				Time.timeScale=1;
				GamePaused = false;
				audio.mute = false;
			}	
			if(GUI.Button(new Rect(Screen.width*0.18f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.3f),string.Empty,skin.customStyles[0]))
			{
				Time.timeScale=1;
				GamePaused = false;
				audio.mute = false;
			}
			
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.3f),string.Empty,skin.customStyles[10]))
			{
				Time.timeScale=1;
				GamePaused = false;
				audio.mute = false;
				// Reloads the current scene; the next button's LoadLevel(0) opens the first scene
				// in the build.
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if(GUI.Button(new Rect(Screen.width*0.62f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.3f),string.Empty,skin.customStyles[9]))
			{
				Time.timeScale=1;
				GamePaused = false;
				audio.mute = false;
				Application.LoadLevel(0);
			}
		}
		
		
		if(GameOver)
		{
			audio.mute = true;
			Time.timeScale=0;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),GOBG);
			Buttons.SetActive(false);
			if(GUI.Button(new Rect(Screen.width*0.28f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.3f),string.Empty,skin.customStyles[10]))
			{
				Time.timeScale=1;
				GameOver = false;
				audio.mute = false;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if(GUI.Button(new Rect(Screen.width*0.53f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.3f),string.Empty,skin.customStyles[9]))
			{
				Time.timeScale=1;
				GameOver = false;
				audio.mute = false;
				Application.LoadLevel(0);
			}
		}
		
		if(LevelCompleted)
		{
			audio.mute = true;
			Time.timeScale=0;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),LCBG);
			if(GUI.Button(new Rect(Screen.width*0.18f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.3f),string.Empty,skin.customStyles[11]))
			{
				Time.timeScale=1;
				LevelCompleted = false;
				audio.mute = false;
				// Loads the next scene by build index; Update already wrote the completion record
				// for this one.
				Application.LoadLevel(Application.loadedLevel+1);

			}
			
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.3f),string.Empty,skin.customStyles[10]))
			{
				Time.timeScale=1;
				LevelCompleted = false;
				audio.mute = false;
				Application.LoadLevel(Application.loadedLevel);
				
			}
			
			if(GUI.Button(new Rect(Screen.width*0.62f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.3f),string.Empty,skin.customStyles[9]))
			{
				Time.timeScale=1;
				LevelCompleted = false;
				audio.mute = false;
				Application.LoadLevel(0);
			
			}
		}
		
		// The wheel is drawn only during play; GUI.matrix is saved and restored so the rotation
		// applies only to this texture.
		if (!GameOver && !GamePaused && !LevelCompleted) 
		{	
      		Matrix4x4 matrixBackup = GUI.matrix;
        	// Rotates by SteerWheelAngle degrees about the rect centre offset by
        	// steeringWheelPivotPos.
        	GUIUtility.RotateAroundPivot(SteerWheelAngle, SteerWheelRect.center + steeringWheelPivotPos);
        	GUI.DrawTexture(SteerWheelRect, steeringWheelTexture);
        	GUI.matrix = matrixBackup;
		}
	}
}
