/*
 * Drives a player vehicle through four wheel colliders from touch, mouse and keyboard input, and
 * draws the HUD, steering wheel, pause, game-over and level-complete panels with immediate-mode
 * GUI. Awake loads textures and sounds from Resources and finds the child GUITextures; Start
 * resets per-level state, most of it kept as PlayerPrefs flags, and lays out the steering wheel.
 * Update reads input each frame, sets motor and brake torque and steering, spins the wheel meshes
 * and returns the steering wheel to centre when released. OnGUI reads the same flags (the static
 * GameOver, GamePaused, and the "StartButton" and "LevelComplete" strings) to choose what to draw,
 * and its buttons change time scale and load scenes. Collisions take health from PlayerPrefs, and
 * Update turns zero health into a delayed game over.
 */
using UnityEngine;

public class CanControlScript : MonoBehaviour {

// Game_Over to go to game over screen
	public static bool GameOver;
	/// <summary>
	/// Parent of the Acc, Reverse, Brake, Pause and Background_Gare GUITextures found in Awake;
	/// Awake activates it, the pause and end panels deactivate it, and the resume button turns it
	/// back on.
	/// </summary>
	public GameObject Buttons;
	public bool pessengerDone;
// GamePause to go to pause screen
	bool GamePaused = false;
	Texture GPBG;
	Texture LCBG;
	Texture GOBG;
	public bool DisableButtons = false;
	private bool levelClear ;
	public GUISkin skin;
	
// Level complete
	public static bool LevelCompleted = false;
	public static bool started = false;
	public AudioClip blastSFX;

	AudioClip CarCrash;

	public int Crashes;
	
	///The following 4 lines are for Wheel ColliderObjects 
	public WheelCollider FL;
	public WheelCollider FR;
	public WheelCollider RL;
	public WheelCollider RR;
	public float GoalTimer ;
	
	public Transform FL_Transform;
	public Transform FR_Transform;
	public Transform RL_Transform;
	public Transform RR_Transform;

	public int Stops = 1;

	/// <summary>
	/// Latched on when a touch begins on an arrow, so steering holds even if the finger slides off
	/// the arrow.
	/// </summary>
	bool leftmovement = false;
	bool rightmovement = false;
	int leftTouchId;
	int rightTouchId;

	/// <summary>
	/// Rewritten each Update as the wheel angle divided by 20, optionally replaced by the arrow
	/// formula, then applied to both front colliders and front wheel meshes.
	/// </summary>
	public float steerAngle = 0;

	/// <summary>
	/// Start sets 65 forward and -30 reverse; both are compared against CurrentSpeed, so they use
	/// its units.
	/// </summary>
	float TopSpeed;
	float ReverseTopSpeed;

	/// <summary>
	/// Signed value derived from the front-left wheel's rpm; negative when that wheel turns
	/// backward.
	/// </summary>
	public float CurrentSpeed;
	/// <summary>
	/// Clamp for the on-screen wheel in degrees; at 500 the collider steer angle tops out at 500 /
	/// 20 = 25 degrees.
	/// </summary>
	public float SteerMaxAngle = 500f;
	
	//Textures of controller objects
	GUITexture AccTexture;
	GUITexture BrakeTexture;
	GUITexture ReverseT;
	GUITexture PauseT;
	GUITexture Left;
	GUITexture Right;
	GUITexture Gare_Background;

	public bool Reverse = false;

	AudioClip click;
	AudioClip back;

// Steering Wheel Variables	
	public float SteerWheelSize;
	/// <summary>
	/// Degrees per second the released wheel springs back; Start sets 400, about 6.7 degrees per
	/// frame at 60 fps.
	/// </summary>
	float WheelBackSpeed;
	
	Texture steeringWheelTexture;
	/// <summary>
	/// Rotation of the drawn wheel in degrees, accumulated from frame-to-frame changes in the drag
	/// angle; it grows when the finger circles clockwise on screen.
	/// </summary>
	float SteerWheelAngle = 0.0f;
	public bool WheelTouched = false;
	
	/// <summary>
	/// Kept in GUI coordinates (origin top-left), while touch and mouse positions have their origin
	/// bottom-left, which is why the hit tests flip y with Screen.height.
	/// </summary>
	Rect SteerWheelRect;

// Horn Rect
	Rect hornRect;
	
	/// <summary>
	/// Wheel centre in bottom-left screen coordinates, so it can be subtracted directly from touch
	/// and mouse positions.
	/// </summary>
	Vector2 SteerWheelCenter;
	/// <summary>
	/// Angle of the dragging point from straight up on the previous frame, the baseline for the
	/// next frame's change.
	/// </summary>
	float SteerWheelTempAngle;
	Vector2 touchPos;
	
	public Vector2 steeringWheelPivotPos = Vector2.zero;

	/// <summary>
	/// fingerId of the touch holding the wheel; -1 before any touch has grabbed it.
	/// </summary>
	int touchId = -1;


// Pause canvas
	bool PauseBool;
	bool GameOverBool;
	bool LevelClearBool;
	
	Texture GameOverText;
	Texture LevelClearText;
	Texture Background_Bar;
	Texture Collision_Bar;

	public GameObject Smoke;
	GameObject SmokeClone;
	
	Texture SpeedMeter_Texture;
	
	public GameObject Player_Jeeb;

	public GameObject Explosion_Prefab;
	GameObject Explosion_Clone;

	bool Loading_Bool = false;
	Texture Background_Loading;
	Texture Loading;
	
	Texture Layout;

	Texture SirenTexture;

	/// <summary>
	/// Gear choice: false drives forward, true reverse. The R and A keys set it, a tap on the gear
	/// background toggles it, and OnGUI moves the gear marker to match.
	/// </summary>
	bool Reverse_bool ;

	Texture Dot;
	Texture Dot1;

	float steerValue = 0;

	/// <summary>
	/// True shows the rotating steering wheel, false shows the left and right arrow buttons held in
	/// buttons1; the HUD toggle button flips it.
	/// </summary>
	bool ControlBool;
	
	Texture Gare;
	  
	public GameObject buttons1;

private int tapcount = 0;


// Brake lights

	public GameObject LeftLight ;
	public GameObject RightLight;

	bool HitBool = false;

	void Start () {
		HitBool = false;

		LeftLight.SetActive(false);
		RightLight.SetActive(false);
		// Update reads these string flags to hide the arrow buttons; resetting them clears values
		// left by the previous level.
		PlayerPrefs.SetString("Game_Over","False");
		PlayerPrefs.SetString("Pause_Pressed","False");

		ControlBool = true;
		buttons1.SetActive (false);

		steerValue = 0;
		Reverse_bool = false;

		ReverseTopSpeed = -30f;
		// bust loading hidden
		Loading_Bool = false;

		// Arm the one-shot guards used by OnGUI.
		PauseBool = true;
		GameOverBool = true;
		LevelClearBool = true;

		AudioListener.volume = 1.0f;


		// intialise saved values

		PlayerPrefs.SetInt ("PlayerHealth",100);

		// Health and state flags live in PlayerPrefs rather than fields; health starts at 100 and
		// each qualifying collision removes 5.
		PlayerPrefs.SetInt("GameOver",0);
		PlayerPrefs.SetInt ("Paused", 0);
		PlayerPrefs.SetInt("LevelClear",0);

		// "True" lets Update process driving input and OnGUI draw the HUD; pausing and
		// CallGameOver set it to "False".
		PlayerPrefs.SetString ("StartButton", "True");


		WheelBackSpeed = 400;

		// Level numbers are the scene index minus one: with loadedLevel 3 this logs "Level 2",
		// matching the "L2Completed" key written on completion.
		if(GoogleAnalyticsV3.instance)
		{
			GoogleAnalyticsV3.instance.LogScreen("Level "+ (Application.loadedLevel-1));
		}
		
		
		TopSpeed = 65f;

		DisableButtons = false;
		
		started = false;

		// The horn's DisableSiren Invoke dies with the scene it was started in.
		SirenScript.sirenbool = false;

		Crashes = 0;

		levelClear = false;

		// Time.timeScale is global and survives scene loads, so it is reset in case the previous
		// scene ended on a frozen panel.
		Time.timeScale = 1;

		DisableButtons = false;

		// Replaces the physics-computed centre of mass with a point half a unit above the body's
		// origin.
		rigidbody.centerOfMass = new Vector3(0f , 0.5f , 0.0f);

		// GetInt returns 0 for a missing key, so the first level played stores 1.
		PlayerPrefs.SetInt ("LevelsPlayed",PlayerPrefs.GetInt ("LevelsPlayed")+1);

		WheelTouched = false;
		
		// Square wheel 22% of screen width on a side, 2% from the left and halfway down. On
		// 1920x1080: x 38.4, y 540, side 422.4, giving a centre of (249.6, 328.8) in bottom-left
		// coordinates. The horn rect below is a 6%-width square placed near that hub in GUI
		// coordinates.
		SteerWheelRect = new Rect(Screen.width * 0.02f, Screen.height*0.5f, Screen.width*0.22f, Screen.width * 0.22f);
		SteerWheelCenter = new Vector2(SteerWheelRect.x + SteerWheelRect.width * 0.5f , Screen.height - SteerWheelRect.y - SteerWheelRect.height*0.5f);


		// intialsiing horn Rect

		hornRect = new Rect(SteerWheelCenter.x - Screen.width * 0.032f ,Screen.height - SteerWheelCenter.y - Screen.width * 0.026f ,Screen.width * 0.06f,Screen.width * 0.06f);
		SteerWheelAngle = 0f;

		// A stored Sound of 0 mutes and any other value plays at full volume here, while the pause
		// resume button uses the stored number itself as the volume.
		if(PlayerPrefs.GetInt("Sound") == 0) {
			AudioListener.volume =0;
		}

		else {
			AudioListener.volume =1;
		}



		// Integer arithmetic: a 1920-wide screen gives 1920 * 15 / 1000 = 28.
		skin.label.fontSize = Screen.width*15/1000;
		
	}

	/// <summary>
	/// Runs before Start. A child lookup by name returns null when absent and GetComponent on it
	/// throws, so these names must match the hierarchy.
	/// </summary>
	void Awake() {
		
		Buttons.SetActive(true);

		CarCrash = Resources.Load("car_crash", typeof(AudioClip)) as AudioClip;
		
		steeringWheelTexture = Resources.Load("sterring", typeof(Texture)) as Texture;
		SpeedMeter_Texture = Resources.Load("speed", typeof(Texture)) as Texture;

		LCBG = SpeedMeter_Texture;

		Layout = Resources.Load("strip", typeof(Texture)) as Texture;

		SirenTexture = Resources.Load("horn", typeof(Texture)) as Texture;

		Gare_Background = Buttons.transform.FindChild("Background_Gare").GetComponent<GUITexture>();

		Left = buttons1.transform.FindChild("left").GetComponent<GUITexture>();

		Right = buttons1.transform.FindChild("right").GetComponent <GUITexture>();

		AccTexture = Buttons.transform.FindChild("Acc").GetComponent<GUITexture>();

		ReverseT = Buttons.transform.FindChild("Reverse").GetComponent<GUITexture>();

		BrakeTexture = Buttons.transform.FindChild("Brake").GetComponent<GUITexture>();

		PauseT = Buttons.transform.FindChild ("Pause").GetComponent<GUITexture> ();



		LevelClearText = Resources.Load("level", typeof(Texture)) as Texture;

		GameOverText = Resources.Load("game over", typeof(Texture)) as Texture;

		// The same "boxas" texture backs the pause, game-over and level-clear panels; the LCBG
		// load replaces the speed texture assigned above.
		GPBG = Resources.Load("boxas", typeof(Texture)) as Texture;

		GOBG = Resources.Load("boxas", typeof(Texture)) as Texture;
		
		LCBG = Resources.Load ("boxas", typeof(Texture)) as Texture;

		Background_Loading = Resources.Load("tap_load_continue", typeof(Texture)) as Texture;

		Loading = Resources.Load("Loading", typeof(Texture)) as Texture;

		Background_Bar = Resources.Load("timer", typeof(Texture)) as Texture;

		Collision_Bar = Resources.Load("CollisionBar", typeof(Texture)) as Texture;

		click = Resources.Load("Sounds/Click", typeof(AudioClip)) as AudioClip;


	

		back = Resources.Load("Sounds/Back", typeof(AudioClip)) as AudioClip;

		Dot = Resources.Load ("Dot", typeof(Texture)) as Texture;

		Dot1 = Resources.Load ("Dot1", typeof(Texture)) as Texture;

		Gare = Resources.Load ("Gare", typeof(Texture)) as Texture;

	}

	/// <summary>
	/// Reads input and drives the car in a fixed order: gear keys, state flags, health, engine
	/// pitch, Escape, speed from wheel rpm, steering from the wheel angle, pedal and arrow input,
	/// collider steering and mesh spin, touch input, and last the steering wheel drag or
	/// spring-back.
	/// </summary>
	void Update () {

		// R selects reverse and A forward; neither key drives the car.
		if(Input.GetKeyDown(KeyCode.R)) {

			Reverse_bool = true;
		}

		else if(Input.GetKeyDown(KeyCode.A)) {
			
			Reverse_bool = false;
		}



		// Any end or pause flag hides the arrow buttons.
		if(PlayerPrefs.GetString("LevelComplete") == "True" || PlayerPrefs.GetString("Game_Over") == "True" || PlayerPrefs.GetString("Pause_Pressed") == "True" )
		{
			buttons1.SetActive(false);
		}

		if(GameOver)
		{
			PlayerPrefs.SetString("Game_Over","True");
		}


		// Checked every frame: once health reaches 0 the car brakes and CallGameOver is scheduled
		// 3 seconds out, and the Invoke is issued again on each frame this holds.
		if(PlayerPrefs.GetInt("PlayerHealth") <= 0){
			
			Invoke ("CallGameOver", 3f);
			Breakfunction ();
		}


		// Runs on last frame's value, since speed is recomputed below; pitch is 1 + |speed| / 20
		// capped at 3, so 30 gives 2.5 and 40 or more gives 3.
		if(CurrentSpeed < 0) {
			CurrentSpeed = -CurrentSpeed;
		}
		
		audio.pitch = 1 + (CurrentSpeed/20f) ; 
		
		if(audio.pitch > 3f) {
			audio.pitch = 3;
		}

		
			// GetKey is true on every held frame, so the click repeats while Escape is held.
			if(Input.GetKey (KeyCode.Escape))
			{
				PlayerPrefs.SetString("Pause_Pressed","True");
				GamePaused = true;
				audio.PlayOneShot(click);
			}
		
		
		
		// Example: radius 0.4 at 300 rpm gives 6 * 0.4 * 300 * 60 / 1000 = 43.2, rounded to 43.
		// Backward rotation gives a negative value, which the torque branches below test.
		CurrentSpeed = 6f * FL.radius* FL.rpm * 60f / 1000.0f;
		
		
		CurrentSpeed = Mathf.Round(CurrentSpeed);
		
		
		// Example: a wheel turned 200 degrees steers the front colliders 10 degrees.
		steerAngle = SteerWheelAngle / 20;

		
		
		//Player Car Controls
		
		if(PlayerPrefs.GetString("StartButton")== "True") {
			// Arrow mode. The arrows shift the wheel-derived angle and scale by frame time: from 0
			// at 60 fps, left gives (0 - 20) * 25 / 60 ≈ -8.3 degrees. Left wins when both are
			// active.
			if(!ControlBool) {

				buttons1.SetActive (true);

				if((Input.GetMouseButton(0) && Left.HitTest(Input.mousePosition)) || leftmovement) {

					steerAngle = (steerAngle - 20) * Time.deltaTime*25;
				}
				
				else if((Input.GetMouseButton(0) && Right.HitTest(Input.mousePosition)) || rightmovement) {

					steerAngle = (steerAngle +20) * Time.deltaTime*25;
				}
			}
			
			else {

				buttons1.SetActive (false);
			}
			
			// Mouse accelerator: holding the button over the Acc texture applies torque every
			// frame, 200 times the fixed timestep, 4 at the default 0.02 s.
			if(Input.GetMouseButton(0) && AccTexture.HitTest(Input.mousePosition) && !DisableButtons) {
				if(!Reverse_bool) {     
					LeftLight.SetActive(false);
					RightLight.SetActive(false);
					
					// Above TopSpeed only motor torque is cut; brake torque keeps whatever it last
					// had.
					if (CurrentSpeed <= TopSpeed) {
						
						FL.motorTorque = 200 * Time.fixedDeltaTime;
						FR.motorTorque = 200 * Time.fixedDeltaTime;
						RL.motorTorque = 200 * Time.fixedDeltaTime;
						RR.motorTorque = 200 * Time.fixedDeltaTime;
						
						FL.brakeTorque = 0f;
						FR.brakeTorque = 0f;
						RL.brakeTorque = 0f;
						RR.brakeTorque = 0f;
					} else {
						
						FL.motorTorque = 0f;
						FR.motorTorque = 0f;
						RL.motorTorque = 0f;
						RR.motorTorque = 0f;
					}
					
					// Negative speed means the front-left wheel turns backward, so pressing
					// forward brakes it.
					if(CurrentSpeed < 0) {
						
						FL.brakeTorque = 100f;
						FR.brakeTorque = 100f;
						RL.brakeTorque = 100f;
						RR.brakeTorque = 100f;
						
						
					}
				}
				
				else {
						LeftLight.SetActive(false);
					    RightLight.SetActive(false);
					
						Reverse = !Reverse;
						// Reverse gear: drive backward while speed is above ReverseTopSpeed (-30),
						// and add a light brake of 10 while the wheel still turns forward.
						if (CurrentSpeed > ReverseTopSpeed) {
							
							FL.motorTorque = -200 * Time.fixedDeltaTime;
							FR.motorTorque = -200 * Time.fixedDeltaTime;
							RL.motorTorque = -200 * Time.fixedDeltaTime;
							RR.motorTorque = -200 * Time.fixedDeltaTime;
							
							FL.brakeTorque = 0f;
							FR.brakeTorque = 0f;
							RL.brakeTorque = 0f;
							RR.brakeTorque = 0f;
						} else {
							
							FL.motorTorque = 0f;
							FR.motorTorque = 0f;
							RL.motorTorque = 0f;
							RR.motorTorque = 0f;
						}
						
						if(CurrentSpeed > 0) {
							
							FL.brakeTorque = 10f;
							FR.brakeTorque = 10f;
							RL.brakeTorque = 10f;
							RR.brakeTorque = 10f;
							
							
						}
					
				}
				
				
			}
			
			else if(Input.GetMouseButtonUp(0) && AccTexture.HitTest(Input.mousePosition)) {
				
				// Releasing over the pedal cuts the motor and leaves a brake of 10 as rolling
				// drag; releasing elsewhere leaves the torques as they were.
				FL.motorTorque = 0f;
				FR.motorTorque = 0f;
				RL.motorTorque = 0f;
				RR.motorTorque = 0f;
				
				FL.brakeTorque = 10f;
				FR.brakeTorque = 10f;
				RL.brakeTorque = 10f;
				RR.brakeTorque = 10f;
				
				
			}
			
			
			// Mouse brake: 100 on all wheels with the brake lights on while held; releasing over
			// the texture clears both.
			if(Input.GetMouseButton(0) && BrakeTexture.HitTest(Input.mousePosition)) {
				
				FL.brakeTorque = 100;
				FR.brakeTorque = 100;
				RL.brakeTorque = 100;
				RR.brakeTorque = 100;

				LeftLight.SetActive(true);
				RightLight.SetActive(true);
				
			}
			
			else if(Input.GetMouseButtonUp(0) && BrakeTexture.HitTest(Input.mousePosition)) {
				
				FL.brakeTorque = 0;
				FR.brakeTorque = 0;
				RL.brakeTorque = 0;
				RR.brakeTorque = 0;
			
				LeftLight.SetActive(false);
				RightLight.SetActive(false);
			}
		
		}
		// Only the front colliders steer. This and the mesh updates run even while the controls
		// above are skipped.
		FL.steerAngle = steerAngle;
		FR.steerAngle = steerAngle;
		
		// Spins each mesh about local z by rpm turned into degrees: 120 rpm is 720 degrees per
		// second, 12 per frame at 60 fps.
		FR_Transform.Rotate(0,0,FR.rpm/60*360*Time.deltaTime);
		FL_Transform.Rotate(0,0,FL.rpm/60*360*Time.deltaTime);
		
		RL_Transform.Rotate(0,0,RL.rpm/60*360*Time.deltaTime);
		RR_Transform.Rotate(0,0,RR.rpm/60*360*Time.deltaTime);
		
		// Front meshes then get yaw steerAngle + 90 with x zeroed, keeping the z spin set just
		// above.
		FR_Transform.localEulerAngles = new Vector3(0,steerAngle+90,FR_Transform.localEulerAngles.z);
		FL_Transform.localEulerAngles = new Vector3(0,steerAngle+90,FL_Transform.localEulerAngles.z);
		
		
		
		
		// Touch controls, skipped in any end or pause state.
		if(!GameOver && !LevelCompleted && !GamePaused && PlayerPrefs.GetString("StartButton")== "True") {
			foreach (Touch Gestures in Input.touches){
				
				
				

				if(!ControlBool) {
					
					buttons1.SetActive(true);
					
					if (Gestures.phase == TouchPhase.Began && Left.HitTest(Gestures.position)) {
						
						leftmovement = true;
						leftTouchId = Gestures.fingerId;
						
					}
					
					// The finger that pressed the arrow lets it go, wherever it lifts or is cancelled.
					if ((Gestures.phase == TouchPhase.Ended || Gestures.phase == TouchPhase.Canceled) && Gestures.fingerId == leftTouchId) {
						
						leftmovement = false;
					}
					
					
					if (Gestures.phase == TouchPhase.Began && Right.HitTest(Gestures.position)) {
						
						rightmovement = true;
						rightTouchId = Gestures.fingerId;
						
					}
					
					if ((Gestures.phase == TouchPhase.Ended || Gestures.phase == TouchPhase.Canceled) && Gestures.fingerId == rightTouchId) {
						
						rightmovement = false;
					}
					
				}	
				
				// Only the Began phase toggles, so one tap switches gear once rather than every
				// frame.
				if(Gestures.phase == TouchPhase.Began &&  Gare_Background.HitTest(Gestures.position)) {
					
					Reverse_bool = !Reverse_bool;
					
				}
				
				
				// The touch pause also writes the integer "Pause" flag that the OnGUI pause branch
				// writes.
				if(Gestures.phase == TouchPhase.Began && PauseT.HitTest(Gestures.position) && !GameOver && !LevelCompleted) {
					GamePaused = true;
					audio.PlayOneShot(click);
					PlayerPrefs.SetInt("Pause",1);
					
				}
				
				// The touch pedal acts only in the Stationary phase, so a finger moving on the
				// pedal does not drive that frame. Torque uses frame time: 300 * (1/60) = 5 at 60
				// fps.
				if(Gestures.phase == TouchPhase.Stationary && AccTexture.HitTest(Gestures.position) && !DisableButtons) {
					
					if(!Reverse_bool) {
						if (CurrentSpeed <= TopSpeed) {
							
							FL.motorTorque = 300 * Time.deltaTime;
							FR.motorTorque = 300 * Time.deltaTime;
							RL.motorTorque = 300 * Time.deltaTime;
							RR.motorTorque = 300 * Time.deltaTime;
							
							FL.brakeTorque = 0f;
							FR.brakeTorque = 0f;
							RL.brakeTorque = 0f;
							RR.brakeTorque = 0f;
						} else {
							
							FL.motorTorque = 0f;
							FR.motorTorque = 0f;
							RL.motorTorque = 0f;
							RR.motorTorque = 0f;
						}
						
						if(CurrentSpeed < 0) {
							
							FL.brakeTorque = 100f;
							FR.brakeTorque = 100f;
							RL.brakeTorque = 100f;
							RR.brakeTorque = 100f;
							
							
						}
					}
					
					else {
						if (CurrentSpeed > ReverseTopSpeed) {
							
							FL.motorTorque = -200 * Time.deltaTime;
							FR.motorTorque = -200 * Time.deltaTime;
							RL.motorTorque = -200 * Time.deltaTime;
							RR.motorTorque = -200 * Time.deltaTime;
							
							FL.brakeTorque = 0f;
							FR.brakeTorque = 0f;
							RL.brakeTorque = 0f;
							RR.brakeTorque = 0f;
						} else {
							
							FL.motorTorque = 0f;
							FR.motorTorque = 0f;
							RL.motorTorque = 0f;
							RR.motorTorque = 0f;
						}
						
						if(CurrentSpeed > 0) {
							
							// Unlike the mouse path, touch reverse brakes at 100 while the wheel
							// still turns forward.
							FL.brakeTorque = 100;
							FR.brakeTorque = 100;
							RL.brakeTorque = 100;
							RR.brakeTorque = 100;
							
							
						}
					}
					
					
				} 
				
				else if(Gestures.phase == TouchPhase.Ended && AccTexture.HitTest(Gestures.position)) {
					
					// Lifting the finger on the pedal cuts the motor and leaves brake 10.
					FL.motorTorque = 0f;
					FR.motorTorque = 0f;
					RL.motorTorque = 0f;
					RR.motorTorque = 0f;
					
					FL.brakeTorque = 10f;
					FR.brakeTorque = 10f;
					RL.brakeTorque = 10f;
					RR.brakeTorque = 10f;
					
					
				}
				
				// Touch brake is 20, lighter than the mouse's 100; the lights follow the same
				// press and release.
				if(Gestures.phase == TouchPhase.Stationary && BrakeTexture.HitTest(Gestures.position)) {
					
					FL.brakeTorque = 20f;
					FR.brakeTorque = 20f;
					RL.brakeTorque = 20f;
					RR.brakeTorque = 20f;
					LeftLight.SetActive(true);
					RightLight.SetActive(true);
					
				}
				
				else if (Gestures.phase == TouchPhase.Ended && BrakeTexture.HitTest(Gestures.position)) {
					
					FL.brakeTorque = 0;
					FR.brakeTorque = 0;
					RL.brakeTorque = 0;
					RR.brakeTorque = 0;
					LeftLight.SetActive(false);
					RightLight.SetActive(false);
				}
				
				
				
			}
			
		}
		
		
		/// For Steering Wheel
		
		if(WheelTouched) {
			
			// While dragging, follow only the finger that grabbed the wheel; ending or cancelling
			// it releases the wheel, and this frame still uses its last position.
			foreach(Touch Gestures in Input.touches)  
			{
				if(Gestures.fingerId == touchId)
				{
					touchPos = Gestures.position;
					if(Gestures.phase == TouchPhase.Ended || Gestures.phase == TouchPhase.Canceled)
						WheelTouched = false;
				}
			}
			
			// A mouse drag updates the position only while the pointer stays inside the wheel
			// rect; y is flipped into GUI coordinates for the test.
			if(Input.GetMouseButton(0)){
				
				if(SteerWheelRect.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0)))
				{
					touchPos = Input.mousePosition;
				}
			}
			
			if(Input.GetMouseButtonUp(0))
			{
				WheelTouched = false;
			}
			
			// Vector2.Angle is unsigned, 0 to 180 degrees from straight up, so the side of the
			// centre picks the sign: on the right, moving from 30 to 60 adds 30 (clockwise); on
			// the left the same change subtracts 30.
			float t = Vector2.Angle(Vector2.up, touchPos - SteerWheelCenter);
			
			// Points within 20 pixels of the centre give an unstable angle and are ignored, but
			// the baseline is still updated below so no jump follows.
			if(Vector2.Distance(touchPos, SteerWheelCenter)>20) {
				if(touchPos.x> SteerWheelCenter.x)
				{
					SteerWheelAngle += t - SteerWheelTempAngle;
					
				}
				
				else 
				{
					SteerWheelAngle -= t - SteerWheelTempAngle;
					
				}
				
				
			}
			
			if(SteerWheelAngle > SteerMaxAngle) SteerWheelAngle = SteerMaxAngle;
			
			else if(SteerWheelAngle < -SteerMaxAngle) SteerWheelAngle = -SteerMaxAngle;
			
			SteerWheelTempAngle = t;
			
			
		}
		
		else
		{
			
			// A touch that begins inside the wheel rect becomes the steering finger and sets the
			// starting angle, so the first drag frame has no jump.
			foreach(Touch Gestures in Input.touches)  
			{
				if(Gestures.phase == TouchPhase.Began)
				{
					if(SteerWheelRect.Contains(new Vector2(Gestures.position.x, Screen.height - Gestures.position.y)))
					{
						WheelTouched = true;
						
						SteerWheelTempAngle = Vector2.Angle(Vector2.up, Gestures.position - SteerWheelCenter);
						
						touchId = Gestures.fingerId;
					}
				}
				
			}
			
			// A mouse press inside the wheel grabs it the same way, setting the starting angle
			// from the pointer.
			if(Input.GetMouseButtonDown(0))
			{
				
				if(SteerWheelRect.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0))){
					WheelTouched = true;
					
					Vector2 mousePos = Input.mousePosition;
					
					SteerWheelTempAngle =  Vector2.Angle(Vector2.up, mousePos - SteerWheelCenter);
					
				}
				
				
			}
			
			// Spring back toward 0 by WheelBackSpeed * deltaTime. From 3 degrees with a 6.7 step
			// the angle snaps to 0 instead of overshooting; the return ends Update, which is its
			// last step anyway.
			if(!Mathf.Approximately(0, SteerWheelAngle)) {
				
				float deltaAngle = (WheelBackSpeed * Time.deltaTime);
				
				if(Mathf.Abs(deltaAngle)>Mathf.Abs(SteerWheelAngle))
				{
					SteerWheelAngle = 0;
					return;
				}
				
				if(SteerWheelAngle > 0)
					SteerWheelAngle -= deltaAngle;
				else SteerWheelAngle += deltaAngle;
			}
		}
		
		
	}

	/// <summary>
	/// Any collision except the Terrain, Road, Bullet1 and Bench tags costs 5 health and plays the
	/// crash sound; from 100 that is 20 hits to reach 0, which Update turns into game over. Water
	/// also counts as a hit and adds a game over after 2 seconds.
	/// </summary>
	void OnCollisionEnter(Collision box) {


		
		if(box.gameObject.tag != "Terrain" && box.gameObject.tag != "Road"  && box.gameObject.tag != "Bullet1" && box.gameObject.tag != "Bench") {

			audio.PlayOneShot(CarCrash);
			PlayerPrefs.SetInt ("PlayerHealth",PlayerPrefs.GetInt("PlayerHealth") - 5);
			
		}
		
		
		if(box.gameObject.tag == "Water") {
			
			Debug.Log ("Water is detected ");
			Invoke ("GameOverrr", 2f);
		}
		
		
	}

	/// <summary>
	/// Sets only the static flag; unlike CallGameOver it leaves volume and StartButton as they
	/// were.
	/// </summary>
	void GameOverrr() {
		GameOver = true;
	}

	/// <summary>
	/// OnGUI can run several times per frame, once per GUI event, so the state branches re-apply
	/// their mutes, timeScale and PlayerPrefs writes on each call; the one-shot guards limit the
	/// first-time writes.
	/// </summary>
	void OnGUI() {


		// HUD during normal play: top strip, gear marker, pause button, speed, health and the
		// control-mode toggle.
		if(!GameOver && !GamePaused && PlayerPrefs.GetString("StartButton") == "True" && PlayerPrefs.GetString("LevelComplete")=="False") {




			GUI.DrawTexture(new Rect((Screen.width * 0),Screen.height * 0 ,(Screen.width * 1),Screen.height * 0.13f),Layout); 

			GUI.DrawTexture(new Rect(Screen.width * 0.304f, Screen.height * 0.023f ,Screen.width * 0.022f , Screen.height * 0.04f) ,Dot1 );

			// Forward draws the Gare icon at 40% of screen height; reverse draws it at 20% and
			// adds the Dot marker.
			if(!Reverse_bool) {

				GUI.DrawTexture(new Rect(Screen.width *0.943f , Screen.height*0.4f , Screen.width*0.035f , Screen.height*0.09f), Gare);
			}

			else {

				GUI.DrawTexture(new Rect(Screen.width * 0.646f, Screen.height * 0.0215f ,Screen.width  * 0.022f , Screen.height * 0.04f) ,Dot );	


				GUI.DrawTexture(new Rect(Screen.width *0.943f , Screen.height*0.2f , Screen.width*0.035f , Screen.height*0.09f), Gare);


			}


			if(GUI.Button(new Rect(Screen.width * 0.01f , Screen.height  * 0.015f , Screen.width * 0.03f , Screen.height * 0.07f) ,"" , skin.customStyles[31] )) {

				GamePaused = true;

			}

			// Absolute value shown because the computed speed is negative in reverse.
			GUI.Label (new Rect (Screen.width * 0.475f, Screen.height * 0.02f  ,Screen.width * 0.1f , Screen.height * 0.1f ) , Mathf.Abs(CurrentSpeed).ToString() , skin.customStyles[21]);


			GUI.Label (new Rect (Screen.width * 0.18f, Screen.height * 0.011f  ,Screen.width * 0.10f , Screen.height * 0.1f ) , PlayerPrefs.GetInt ("PlayerHealth").ToString() , skin.customStyles[21]);


			// Switching mode drops any current wheel drag; both styles share one rect, so the
			// button changes look per mode.
			if(ControlBool) {

				if (GUI.Button(new Rect(Screen.width * 0.065f, Screen.height * 0.38f , Screen.width*0.1f , Screen.height*0.08f) , "" , skin.customStyles[35])) {

					ControlBool = false;
					WheelTouched = false;

				}
			}

			else {
				
				if (GUI.Button(new Rect(Screen.width * 0.065f, Screen.height * 0.38f , Screen.width*0.1f , Screen.height*0.08f) , "" , skin.customStyles[36])) {
					
					ControlBool = true;
					WheelTouched = false;


				}
			}
		}

		// Assigned after the HUD; the earlier widgets pass styles from the skin explicitly.
		GUI.skin = skin;


		// Covers the screen once a scene load starts; the level-clear panel checks Loading_Bool so
		// it is not drawn over it.
		if (Loading_Bool == true) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width * 1, Screen.height * 1), Background_Loading);
			
			GUI.Label (new Rect (Screen.width * 0.41f, Screen.height * 0.92f, Screen.width * 0.45f, Screen.height * 0.13f), "Loading...", skin.customStyles[29]);
		}

		// Pause panel: every call mutes audio, hides the control buttons, blocks input through
		// StartButton and freezes time.
		if(GamePaused)
		{
			if(PauseBool)
			{
				PlayerPrefs.SetInt("Pause",1);
				PlayerPrefs.SetString("Pause_Pressed","True");
				PauseBool = false; 

			}
			
			Buttons.SetActive(false);

			AudioListener.volume = 0;

			PlayerPrefs.SetString("StartButton", "False");

			Time.timeScale = 0;

			GUI.DrawTexture(new Rect(Screen.width*0.16f,Screen.height*0.06f,Screen.width*0.65f,Screen.height*0.9f),GPBG);
	
			// Resume undoes each of those steps and re-arms PauseBool; the volume is the raw Sound
			// setting.
			if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.33f,Screen.width*0.345f,Screen.height*0.11f),"",skin.customStyles[0]))
			{
				Time.timeScale = 1;

				PlayerPrefs.SetString("StartButton", "True");

				GamePaused = false;

				
				PlayerPrefs.SetString("Pause_Pressed","False");
				PauseBool = true;
				
				Buttons.SetActive(true);
				
				AudioListener.volume = PlayerPrefs.GetInt("Sound");

				FireScript.paused = false;

				audio.mute = false;

				audio.PlayOneShot(back);


			}
			
			// Restart reloads the current scene index; timeScale is restored first because it
			// survives the load.
			if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.49f,Screen.width*0.345f,Screen.height*0.11f),"" ,skin.customStyles[10]))
			{



				Loading_Bool = true;
				Time.timeScale = 1;
				GamePaused = false;
				audio.PlayOneShot(click);
				Application.LoadLevel(Application.loadedLevel);

			}





			// Quit to the scene named MainMenu.
			if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.65f,Screen.width*0.345f,Screen.height*0.11f),"" ,skin.customStyles[9]))
			{
				Time.timeScale = 1;

				GamePaused = false;
				
				audio.mute = false;
				
				audio.PlayOneShot(click);
				
				Application.LoadLevel("MainMenu");

			}
		}
		
		// Game-over panel: freezes time, mutes, hides the buttons and sets the static
		// FireScript.paused flag.
		if(GameOver) {



			if(GameOverBool)
			{
				PlayerPrefs.SetInt("GameOver",1);
				GameOverBool = false; 
				
			}

			if(!FireScript.paused) {
				FireScript.paused = true;
			}
			
			audio.mute = true;
			
			Buttons.SetActive(false);
			
			Time.timeScale = 0;


			GUI.DrawTexture(new Rect(Screen.width*0.16f,Screen.height*0.1f,Screen.width*0.65f,Screen.height*0.8f),GOBG);
			GUI.DrawTexture(new Rect(Screen.width*0.35f, Screen.height * 0.2f ,Screen.width*0.25f,Screen.height*0.1f), GameOverText );

			AudioListener.volume = 0;
			
			
			// Restart clears the static GameOver before reloading, since Start does not reset it.
			if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.35f,Screen.width*0.345f,Screen.height*0.11f),"",skin.customStyles[10]))
			{
				
				
				Loading_Bool = true;
				Time.timeScale = 1;
				GameOver = false;
				
				audio.mute = false;
				
				audio.PlayOneShot(click);
				
				Application.LoadLevel(Application.loadedLevel);
				
			}
			
			
			
			if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.55f,Screen.width*0.345f,Screen.height*0.11f),"",skin.customStyles[9]))
			{
				Time.timeScale = 1;
				GameOver = false;
				
				audio.mute = false;
				
				audio.PlayOneShot(click);
				
				Application.LoadLevel("MainMenu");

			}
			
		}
		
		
		// Keyed on the PlayerPrefs string set by completeLevel, not the static field. The guard
		// writes the completion key once: loadedLevel 5 stores "L4Completed".
		if(PlayerPrefs.GetString("LevelComplete") == "True") {
			
			
			
			if(LevelClearBool)
			{
				PlayerPrefs.SetInt("LevelClear",1);
				PlayerPrefs.SetInt("L" + (Application.loadedLevel-1) + "Completed",1);
				LevelClearBool = false; 
				
			}
			
			AudioListener.volume = 0;

			if(!FireScript.paused) {
				FireScript.paused = true;
			}

			audio.mute = true;
			
			Buttons.SetActive(false);
			
			buttons1.SetActive(false);

			Time.timeScale = 0;

			if(!Loading_Bool )
			{
				GUI.DrawTexture(new Rect(Screen.width*0.16f, Screen.height*0.1f ,Screen.width*0.65f,Screen.height*0.8f),LCBG);
				GUI.DrawTexture(new Rect(Screen.width*0.38f, Screen.height * 0.2f ,Screen.width*0.25f,Screen.height*0.1f), LevelClearText );
			}
			// The next-level button is left out when the loaded scene index is 17; otherwise it
			// loads the next build index.
			if(Application.loadedLevel != 17)
			{
				if(!Loading_Bool)
				{
					if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.33f,Screen.width*0.345f,Screen.height*0.11f),"",skin.customStyles[11]))
					{
						
						
						
						Loading_Bool = true;
						Time.timeScale = 1;
						LevelCompleted = false;
						
						audio.mute = false;
						
						audio.PlayOneShot(click);
						
						Application.LoadLevel(Application.loadedLevel +1);
						
					}
				}
			}

			if(!Loading_Bool)
			{
				if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.49f,Screen.width*0.345f,Screen.height*0.11f),"",skin.customStyles[10]))
				{
					
					
					
					Loading_Bool = true;
					Time.timeScale = 1;
					LevelCompleted = false;
					
					audio.mute = false;
					
					audio.PlayOneShot(click);
					
					Application.LoadLevel(Application.loadedLevel);
					
				}
			}
			
			if(!Loading_Bool)
			{
				if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.65f,Screen.width*0.345f,Screen.height*0.11f),"",skin.customStyles[9]))
				{
					Time.timeScale = 1;
					LevelCompleted = false;
					
					audio.mute = false;
					
					audio.PlayOneShot(click);
					
					Application.LoadLevel("MainMenu");
					
				}
			}



		}

		// In arrow mode the horn is a separate button; sirenbool hides it until DisableSiren runs
		// 2.42 seconds later.
		if(!ControlBool) {

			if(!SirenScript.sirenbool)
			{
				
				if (GUI.Button (new Rect (Screen.width * 0.15f, Screen.height * 0.75f, Screen.width * 0.055f , Screen.width * 0.055f), "", skin.customStyles[33])) {
					SirenScript.sirenbool = true;
					Invoke ("DisableSiren", 2.42f);
				}
			}
		}

		// Everything drawn until the matrix is restored turns by the wheel angle about the wheel
		// centre plus steeringWheelPivotPos, so the wheel texture and the horn button on its hub
		// rotate together.
		Matrix4x4 oldMat = GUI.matrix;
		
		GUIUtility.RotateAroundPivot(SteerWheelAngle, SteerWheelRect.center + steeringWheelPivotPos);


		if(!GameOver && !GamePaused && PlayerPrefs.GetString("StartButton") == "True" && PlayerPrefs.GetString("LevelComplete")=="False" && ControlBool) {
			GUI.DrawTexture(SteerWheelRect, steeringWheelTexture);

			// Siren functions

			if(!SirenScript.sirenbool) {

				if(GUI.Button (hornRect , "",skin.customStyles[33])) {
					SirenScript.sirenbool = true;
					Invoke ("DisableSiren" , 2.42f);
				}
			}

		}


		// Restoring keeps the rotation from affecting later GUI drawing.
		GUI.matrix = oldMat;

	}

	void DisableSiren() {
		SirenScript.sirenbool = false;
	}
	
	/// <summary>
	/// Starts a 7-second delay before completeLevel; Invoke counts scaled time, so a zero timeScale
	/// holds it.
	/// </summary>
	public void level_complete() {
		levelClear = true;
		
		Invoke ("completeLevel", 7);
	}
	
	/// <summary>
	/// Sets both the static flag and the "LevelComplete" string; OnGUI's panel reacts to the
	/// string.
	/// </summary>
	void completeLevel() {
		LevelCompleted = true;
		PlayerPrefs.SetString("LevelComplete","True");
	}
	
	
	
	/// <summary>
	/// Full brake on all wheels, leaving motor torque unchanged; Update calls it every frame while
	/// health is 0 or below.
	/// </summary>
	public void Breakfunction() {
		
		FL.brakeTorque = 100;
		FR.brakeTorque = 100;
		RL.brakeTorque = 100;
		RR.brakeTorque = 100;
		
	}

	/// <summary>
	/// Besides the flag, mutes and sets StartButton "False", which stops Update's control input and
	/// the HUD.
	/// </summary>
	public void CallGameOver() {
		GameOver = true;

		AudioListener.volume = 0;
		PlayerPrefs.SetString("StartButton", "False");

	}
}
