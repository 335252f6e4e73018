/*
 * Sets up and runs one level of a driving game. Start reads the saved level, activates that
 * level's entry in levels_hurdles, picks a car and places it and the parking point. Then
 * start_level gives the car to the camera, enables control and sets the tk2dcam countdown. The
 * static playScript lets rings_collect and tk2dcam reach the car, the parking point and the
 * control show/hide methods. Pause, resume, level complete and game over slide screens with
 * iTween, whose oncomplete callbacks call methods here by name. stuck then freezes time and audio
 * until resume_game, a scene-changing method or Start restores them.
 */
using UnityEngine;
public class play : MonoBehaviour
{
	public GameObject m_camera;
	public GameObject parkingPoint, car1, car2, car3, car4;
	/// <summary>
	/// Indexed by level minus one, so level 1 uses element 0. Start activates only the entry for
	/// the current level, so the saved level must fall within the array's length.
	/// </summary>
	public GameObject[] levels_hurdles = new GameObject[20];
	/// <summary>
	/// Set in Start to one of car1 to car4. Other scripts reach it through playScript to freeze its
	/// Rigidbody, and ShowControlles and HideControlles look up its BackCamera child.
	/// </summary>
	public GameObject mainPlayer;
	public GameObject map;
	/// <summary>
	/// Becomes true at the end of start_level. Until then tk2dcam neither counts down nor triggers
	/// the time-out.
	/// </summary>
	public bool levelStarted = false;
	/// <summary>
	/// Toggled by tk2dcam.BackCamera. ShowControlles reads it to bring the BackCamera child back
	/// after the controls were hidden.
	/// </summary>
	public bool backCamOn = false;
	public Material MyMat;
	/// <summary>
	/// Static handle to the scene's instance, used by rings_collect and tk2dcam instead of a scene
	/// lookup.
	/// </summary>
	public static play playScript = null;
	/// <summary>
	/// Awake runs before any Start in the scene, so playScript is set before tk2dcam's Update or a
	/// ring trigger can read it.
	/// </summary>
	void Awake ()
	{
		playScript = this;
	
	}
	void Start ()
	{
		TsAdsManager.InitializeAdmobInterstitial ();
		TsAdsManager.HideAdmob ();
		// Time.timeScale and AudioListener.pause are global and survive scene loads. A scene
		// reached after stuck froze them would otherwise start frozen and silent.
		Time.timeScale = 1;
		AudioListener.pause = false;
		// tk2dcam, GameOver and pause_game read these flags, so clearing them lets the timer,
		// pause and game-over logic run again for the new level.
		GameManager.Instance.firstTime = true;
		GameManager.Instance.levelComplete = false;
		GameManager.Instance.gameOver = false;
		GameManager.Instance.pause = false;
		GameManager.Instance.rings_collected = 0;
		backCamOn = false;
		// levelConditions holds the level being played. The branches below cover 1 to 20, and
		// level - 1 must be a valid index into levels_hurdles.
		int level = PlayerPrefs.GetInt ("levelConditions");
		print ("You are playing level No" + level);
		levels_hurdles [level - 1].SetActive (true);
		// Cars rotate with the level: level n uses car ((n - 1) % 4) + 1, so level 6 gets car2 and
		// level 20 gets car4. Each branch also fixes the car's start pose and the parking point's
		// pose, and several levels share a start pose. For example, levels 11, 12 and 19 all start
		// at (5571, 0.44, -1648) facing 90 degrees. A level outside 1 to 20 matches no branch and
		// leaves mainPlayer with whatever value it already had.
		if (level == 1) {
			mainPlayer = car1;
			mainPlayer.transform.position = new Vector3 (5671, 0.44f, -1899);
			mainPlayer.transform.rotation = Quaternion.Euler (0, 0, 0);

			parkingPoint.transform.localPosition = new Vector3 (5631.88f, 0.12f, -1777.83f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, 0, 0);
		} else if (level == 2) {
			mainPlayer = car2;
			mainPlayer.transform.position = new Vector3 (5671, 0.44f, -1899);
			mainPlayer.transform.rotation = Quaternion.Euler (0, 0, 0);

			parkingPoint.transform.position = new Vector3 (5629.13f, 0.12f, -1815.35f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, -90, 0);
		} else if (level == 3) {
			mainPlayer = car3;
			mainPlayer.transform.position = new Vector3 (5671, 0.44f, -1780);
			mainPlayer.transform.rotation = Quaternion.Euler (0, 180, 0);

			parkingPoint.transform.position = new Vector3 (5658.64f, 0.12f, -1808f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, 90, 0);
		} else if (level == 4) {
			mainPlayer = car4;
			mainPlayer.transform.position = new Vector3 (5532, 0.44f, -2009);
			mainPlayer.transform.rotation = Quaternion.Euler (0, 0, 0);

			parkingPoint.transform.position = new Vector3 (5629.83f, 0.12f, -1820.5f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, -90, 0);
		} else if (level == 5) {
			mainPlayer = car1;
			mainPlayer.transform.position = new Vector3 (5532, 0.44f, -2009);
			mainPlayer.transform.rotation = Quaternion.Euler (0, 0, 0);

			parkingPoint.transform.position = new Vector3 (5629.83f, 0.12f, -1826.92f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, -90, 0);
		} else if (level == 6) {
			mainPlayer = car2;
			mainPlayer.transform.position = new Vector3 (5429.67f, 0.44f, -1953.36f);
			mainPlayer.transform.rotation = Quaternion.Euler (0, 0, 0);

			parkingPoint.transform.position = new Vector3 (5629.72f, 6.06f, -1816.69f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, -90, 0);
		} else if (level == 7) {
			mainPlayer = car3;
			mainPlayer.transform.position = new Vector3 (5534, 0.44f, -1772);
			mainPlayer.transform.rotation = Quaternion.Euler (0, 180, 0);

			parkingPoint.transform.position = new Vector3 (5658.51f, 6.06f, -1814.41f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, 90, 0);
		} else if (level == 8) {
			mainPlayer = car4;
			mainPlayer.transform.position = new Vector3 (5534, 0.44f, -1772);
			mainPlayer.transform.rotation = Quaternion.Euler (0, 180, 0);

			parkingPoint.transform.position = new Vector3 (5658.51f, 6.06f, -1814.41f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, 90, 0);
		} else if (level == 9) {
			mainPlayer = car1;
			mainPlayer.transform.position = new Vector3 (5818, 0.44f, -1765);
			mainPlayer.transform.rotation = Quaternion.Euler (0, 180, 0);

			parkingPoint.transform.position = new Vector3 (5629.47f, 12.04f, -1811.37f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, -90, 0);
		} else if (level == 10) {
			mainPlayer = car2;
			mainPlayer.transform.position = new Vector3 (5649, 0.44f, -2029.7f);
			mainPlayer.transform.rotation = Quaternion.Euler (0, 90, 0);

			parkingPoint.transform.position = new Vector3 (5629.24f, 12.04f, -1798.9f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, -90, 0);
		} else if (level == 11) {
			mainPlayer = car3;
			mainPlayer.transform.position = new Vector3 (5571, 0.44f, -1648);
			mainPlayer.transform.rotation = Quaternion.Euler (0, 90, 0);

			parkingPoint.transform.position = new Vector3 (5656.41f, 12.04f, -1825.28f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, 180, 0);
		} else if (level == 12) {
			mainPlayer = car4;
			mainPlayer.transform.position = new Vector3 (5571, 0.44f, -1648);
			mainPlayer.transform.rotation = Quaternion.Euler (0, 90, 0);

			parkingPoint.transform.position = new Vector3 (5656.41f, 12.04f, -1825.28f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, 180, 0);
		} else if (level == 13) {
			mainPlayer = car1;
			mainPlayer.transform.position = new Vector3 (5781, 0.44f, -1788);
			mainPlayer.transform.rotation = Quaternion.Euler (0, -90, 0);

			parkingPoint.transform.position = new Vector3 (5628.96f, 12.04f, -1800.33f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, -90, 0);
		} else if (level == 14) {
			mainPlayer = car2;
			mainPlayer.transform.position = new Vector3 (5420.81f, 0.44f, -1856.14f);
			mainPlayer.transform.rotation = Quaternion.Euler (0, 90, 0);

			parkingPoint.transform.position = new Vector3 (5658.12f, 12.04f, -1826.47f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, 180, 0);
		} else if (level == 15) {
			mainPlayer = car3;
			mainPlayer.transform.position = new Vector3 (5420.81f, 0.44f, -1856.14f);
			mainPlayer.transform.rotation = Quaternion.Euler (0, 90, 0);

			parkingPoint.transform.position = new Vector3 (5658.12f, 12.04f, -1826.47f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, 180, 0);
		} else if (level == 16) {
			mainPlayer = car4;
			mainPlayer.transform.position = new Vector3 (5534, 0.44f, -1772);
			mainPlayer.transform.rotation = Quaternion.Euler (0, 180, 0);

			parkingPoint.transform.position = new Vector3 (5629.67f, 6.06f, -1816.18f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, -90, 0);
		} else if (level == 17) {
			mainPlayer = car1;
			mainPlayer.transform.position = new Vector3 (5818, 0.44f, -1765);
			mainPlayer.transform.rotation = Quaternion.Euler (0, 180, 0);

			parkingPoint.transform.position = new Vector3 (5629.47f, 12.04f, -1811.37f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, -90, 0);
		} else if (level == 18) {
			mainPlayer = car2;
			mainPlayer.transform.position = new Vector3 (5649, 0.44f, -2029.7f);
			mainPlayer.transform.rotation = Quaternion.Euler (0, 90, 0);

			parkingPoint.transform.position = new Vector3 (5629.24f, 12.04f, -1798.9f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, -90, 0);
		} else if (level == 19) {
			mainPlayer = car3;
			mainPlayer.transform.position = new Vector3 (5571, 0.44f, -1648);
			mainPlayer.transform.rotation = Quaternion.Euler (0, 90, 0);

			parkingPoint.transform.position = new Vector3 (5658.67f, 12.04f, -1816.94f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, 90, 0);
		} else if (level == 20) {
			mainPlayer = car4;
			mainPlayer.transform.position = new Vector3 (5781, 0.44f, -1788);
			mainPlayer.transform.rotation = Quaternion.Euler (0, -90, 0);

			parkingPoint.transform.position = new Vector3 (5628.96f, 12.04f, -1800.33f);
			parkingPoint.transform.rotation = Quaternion.Euler (0, -90, 0);
		}
		// Called after the branches because start_level hands mainPlayer to the camera and enables
		// its control, so the car must already be chosen.
		start_level ();

	}

	void Update ()
	{
		
		// Set every frame, so any other orientation change is overwritten on the next frame.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}


	/// <summary>
	/// Undoes tk2dcam.pause_game. It clears the pause flag, gives the car back to physics, and
	/// restores the time and audio that stuck froze when the pause screen arrived. The pause screen
	/// slides to local y 15 over 0.5 s, then iTween calls ShowControlles on this object to bring
	/// the controls back. timeScale is restored in the same call, so the tween advances on the
	/// following frames.
	/// </summary>
	void resume_game ()
	{
		GameManager.Instance.pause = false;
		mainPlayer.GetComponent<Rigidbody> ().isKinematic = false;
		iTween.MoveTo (GameObject.Find ("pause_screen"), iTween.Hash ("y", 15f, "time", 0.5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "ShowControlles", "oncompletetarget", gameObject));

		Time.timeScale = 1;
		AudioListener.pause = false;
	}

	/// <summary>
	/// Shows the interstitial and banner ads. It then resets timeScale, because the menu scene
	/// would otherwise inherit the zero set by stuck.
	/// </summary>
	void goto_menu ()
	{
		TsAdsManager.ShowAdmobInterstitial ();
		TsAdsManager.VisibleAdmob ();
		Time.timeScale = 1;
		Application.LoadLevel ("menu");
	}

	/// <summary>
	/// Reloads the playscreen scene with the saved level written back unchanged, so Start sets up
	/// the same level again.
	/// </summary>
	void replay_game ()
	{
		Time.timeScale = 1;
		int level = PlayerPrefs.GetInt ("levelConditions");
		PlayerPrefs.SetInt ("levelConditions", level);

		Application.LoadLevel ("playscreen");
	}
	void start_level ()
	{
		Time.timeScale = 1;
		AudioListener.pause = false;
		ShowControlles ();
		mainPlayer.GetComponent<RCC_CarControllerV3> ().canControl = true;
		m_camera.GetComponent<RCC_Camera> ().SetPlayerCar (mainPlayer);
		GameObject.Find ("BgSound").GetComponent<AudioSource> ().Play ();

		// count is the time limit in seconds, since tk2dcam subtracts Time.deltaTime from it each
		// frame. Level 1 gets 120 s, shown as 02:00, and level 20 the longest at 230 s. A level
		// with no branch keeps whatever count the tk2dcam component already has.
		int level = PlayerPrefs.GetInt ("levelConditions");
		if (level == 1) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 120;
		} else if (level == 2) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 120;
		} else if (level == 3) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 100;
		} else if (level == 4) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 130;
		} else if (level == 5) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 85;
		} else if (level == 6) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 115;
		} else if (level == 7) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 105;
		} else if (level == 8) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 140;
		} else if (level == 9) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 160;
		} else if (level == 10) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 150;
		} else if (level == 11) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 130;
		} else if (level == 12) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 195;
		} else if (level == 13) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 110;
		} else if (level == 14) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 150;
		} else if (level == 15) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 140;
		} else if (level == 16) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 130;
		} else if (level == 17) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 130;
		} else if (level == 18) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 120;
		} else if (level == 19) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 120;
		} else if (level == 20) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 230;
		}
		// Set last, so the countdown only begins once the car, the camera and count are all in
		// place.
		levelStarted = true;
	}

	/// <summary>
	/// Advances the saved level by one and opens the level selection scene rather than the next
	/// level itself. For example, finishing level 4 leaves levelConditions at 5.
	/// </summary>
	void next_level ()
	{
		int level = PlayerPrefs.GetInt ("levelConditions");
		print ("You was playing level" + level);
		PlayerPrefs.SetInt ("levelConditions", level + 1);
		TsAdsManager.VisibleAdmob ();
		Time.timeScale = 1;
		AudioListener.pause = false;
		Application.LoadLevel ("levelselection");
	}
	void game_finished ()
	{
		Application.LoadLevel ("menu");
	}

	/// <summary>
	/// Hides the in-game HUD without deactivating it. The timer and pause button move to local y 15
	/// in 0.02 s, and the Gas, Handbrake, Gear and camera buttons are scaled to zero. The steering
	/// wheel and arrow images become fully transparent. The car's BackCamera is switched off, but
	/// backCamOn is left as it was so ShowControlles can restore it.
	/// </summary>
	public void HideControlles ()
	{
		iTween.MoveTo (GameObject.Find ("timer"), iTween.Hash ("y", 15f, "time", 0.02f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("pause_button"), iTween.Hash ("y", 15f, "time", 0.02f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
		GameObject.Find ("ControllerButtons").transform.Find ("Gas").GetComponent<RectTransform> ().localScale = Vector3.zero;
		GameObject.Find ("ControllerButtons").transform.Find ("Handbrake").GetComponent<RectTransform> ().localScale = Vector3.zero;
		GameObject.Find ("ControllerButtons").transform.Find ("Gear").GetComponent<RectTransform> ().localScale = Vector3.zero;
		GameObject.Find ("RCCCanvas").transform.Find ("ChangeCameraButton").GetComponent<RectTransform> ().localScale = Vector3.zero;
		GameObject.Find ("RCCCanvas").transform.Find ("SteeringWheel").GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("ControllerButtons").transform.Find ("Right").GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("ControllerButtons").transform.Find ("Left").GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, 0);
		mainPlayer.transform.Find ("BackCamera").gameObject.SetActive (false);

	}

	/// <summary>
	/// Reverses HideControlles: the timer and pause button return to local y 2, and the buttons
	/// return to full scale.
	/// </summary>
	public void ShowControlles ()
	{
		iTween.MoveTo (GameObject.Find ("timer"), iTween.Hash ("y", 2f, "time", 0.02f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("pause_button"), iTween.Hash ("y", 2f, "time", 0.02f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
		GameObject.Find ("ControllerButtons").transform.Find ("Gas").GetComponent<RectTransform> ().localScale = Vector3.one;
		GameObject.Find ("ControllerButtons").transform.Find ("Handbrake").GetComponent<RectTransform> ().localScale = Vector3.one;
		GameObject.Find ("ControllerButtons").transform.Find ("Gear").GetComponent<RectTransform> ().localScale = Vector3.one;
		GameObject.Find ("RCCCanvas").transform.Find ("ChangeCameraButton").GetComponent<RectTransform> ().localScale = Vector3.one;

		// Only one steering method is shown, chosen by RCC_Settings. The pause screen's two
		// sprites are switched to match: the active method uses its normal sprite and the other
		// its dull one, just as tk2dcam.SteeringOn and RightLeftOn do.
		if (RCC_Settings.instance.useSteeringWheelForSteering) {
			GameObject.Find ("RCCCanvas").transform.Find ("SteeringWheel").GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("ControllerButtons").transform.Find ("Right").GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("ControllerButtons").transform.Find ("Left").GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("pause_screen").transform.Find ("SteerControlles").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("pause_screen").transform.Find ("SteerControlles").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("stearing"));
			GameObject.Find ("pause_screen").transform.Find ("RightLeftControlles").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("pause_screen").transform.Find ("RightLeftControlles").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("R_Ldull"));

		} else {
			GameObject.Find ("ControllerButtons").transform.Find ("Right").GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("ControllerButtons").transform.Find ("Left").GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("RCCCanvas").transform.Find ("SteeringWheel").GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("pause_screen").transform.Find ("SteerControlles").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("pause_screen").transform.Find ("SteerControlles").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("stearingdull"));
			GameObject.Find ("pause_screen").transform.Find ("RightLeftControlles").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("pause_screen").transform.Find ("RightLeftControlles").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("R_L"));
		}
		// The back camera follows backCamOn, which HideControlles does not change.
		if (backCamOn) {
			mainPlayer.transform.Find ("BackCamera").gameObject.SetActive (true);
		} else {
			mainPlayer.transform.Find ("BackCamera").gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Setting levelComplete stops tk2dcam's countdown and makes GameOver and pause_game do
	/// nothing.
	/// </summary>
	public void LevelComplete ()
	{
		GameManager.Instance.levelComplete = true;
		HideControlles ();

		// Level holds the highest unlocked level and only rises when the level just finished is
		// that one, capped at 20. With Level at 5, finishing level 5 unlocks 6, while replaying
		// level 3 leaves it at 5.
		int current_level = PlayerPrefs.GetInt ("Level");
		if (current_level == PlayerPrefs.GetInt ("levelConditions") && current_level < 20) {
			current_level += 1;
			PlayerPrefs.SetInt ("Level", current_level);
			print ("level updated to " + current_level);
		}
		// Finishing level 20 sets AllComplete and shows the game complete screen instead. Both
		// screens slide in after a 0.5 s delay and then call chartAdd, which ends in stuck
		// freezing time.
		if (PlayerPrefs.GetInt ("levelConditions") == 20) {
			PlayerPrefs.SetInt ("AllComplete", 1);
			iTween.MoveTo (GameObject.Find ("game_complete_screen"), iTween.Hash ("y", 0f, "time", 0.5f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "chartAdd", "oncompletetarget", gameObject));

		} else {
			iTween.MoveTo (GameObject.Find ("level_complete_screen"), iTween.Hash ("y", 0f, "time", 0.5f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "chartAdd", "oncompletetarget", gameObject));

		}
	}

	/// <summary>
	/// Ignored once the level is complete or while paused, so a late call cannot replace a finished
	/// level's screen. Controls are hidden at once, but the game over screen only starts moving
	/// after a 3 s delay. unityAdd then shows an ad and freezes the game.
	/// </summary>
	public void GameOver ()
	{
		if (!GameManager.Instance.levelComplete && !GameManager.Instance.pause) {
			GameManager.Instance.gameOver = true;
			HideControlles ();
			iTween.MoveTo (GameObject.Find ("game_over_screen_1"), iTween.Hash ("y", 0f, "time", 0.5f, "delay", 3f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "unityAdd", "oncompletetarget", gameObject));
		}
	}

	/// <summary>
	/// Called by name as the iTween oncomplete of GameOver's screen, as chartAdd is for
	/// LevelComplete. The 0.1 s Invoke uses scaled time, which is still 1 at this point, so stuck
	/// runs shortly after.
	/// </summary>
	void unityAdd ()
	{
		TsAdsManager.ShowUnityAd ();
		Invoke ("stuck", 0.1f);
	}

	void chartAdd ()
	{
		TsAdsManager.ShowChartboost ();
		Invoke ("stuck", 0.1f);

	}

	/// <summary>
	/// Setting timeScale to 0 stops physics, deltaTime-based tweens, scaled Invoke calls and the
	/// tk2dcam countdown. With audio also paused, the game stays frozen until something sets
	/// timeScale back to 1.
	/// </summary>
	void stuck ()
	{
		print ("IN Stuck");
		Time.timeScale = 0;
		AudioListener.pause = true;
	}
}
