// The host's scenes, built in code in place of Unity's scene files: the objects that the game's
// scripts find by name, their components, Inspector references and start states.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Must run before PlayerLoop.LoadScene, which finds scenes only here. Any screen name but the
	/// two matched, the default included, selects LevelControllerScreen.
	/// </summary>
	public static void Register (string levelScreen)
	{
		PlayerLoop.scenes ["menu"] = Menu;
		PlayerLoop.scenes ["levelselection"] = levelScreen == "LevelsScript" ? LevelsScriptScreen : levelScreen == "LevelsScript2" ? LevelsScript2Screen : LevelControllerScreen;
		PlayerLoop.scenes ["playscreen"] = PlayScreen;
	}

	/// <summary>
	/// The GameObject constructor adds the object to the loaded scene; the parent is set first, so
	/// x, y and z are relative to it.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject o = new GameObject (name);
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3 (x, y, z);
		return o;
	}

	/// <summary>
	/// Children of an object that is turned off are inactive in the hierarchy as well, so
	/// GameObject.Find skips them but Host.Find does not.
	/// </summary>
	static GameObject Off (GameObject o)
	{
		o.SetActive (false);
		return o;
	}

	static void Menu ()
	{
		GameObject menu = Make ("MainMenu");
		menu.AddComponent<MainMenuEfftecs> ();
		Make ("Play", menu, 10, -1);
		Make ("RateUs", menu, -10, -1);
		GameObject logo = Make ("Logo", menu, 0, 8);
		Make ("Dialog", menu, 0, -15);
		// The target is set while the scene is built, before LoadScene calls Awake and Start, so
		// those see it.
		Make ("Main Camera", null, 0, 0, -10).AddComponent<Look_At> ().target = logo.transform;
	}

	/// <summary>
	/// Twenty levels, three a page; page k shows when Pages is at pos[k-1].
	/// </summary>
	static void LevelControllerScreen ()
	{
		LevelController screen = Make ("LevelSelection").AddComponent<LevelController> ();
		screen.mainObj = Make ("Pages");
		screen.levelsHighliter = new GameObject [20];
		screen.levelsLock = new GameObject [20];
		screen.levelsComplete = new GameObject [20];
		for (int k = 1; k <= 20; k++) {
			// Integer division puts three levels on a page, with pages 10 apart and levels 3 apart
			// around each page's centre: level 1 is at x -3, level 2 at 0, level 4 at 7, and level
			// 20 at 60, sharing page 7 with level 19.
			GameObject level = Make ("Level" + k, screen.mainObj, (k - 1) / 3 * 10 + ((k - 1) % 3 - 1) * 3);
			screen.levelsHighliter [k - 1] = Off (Make ("Highlight", level));
			screen.levelsLock [k - 1] = Make ("Lock", level);
			screen.levelsComplete [k - 1] = Off (Make ("Complete", level));
		}
		// Entry k-1 is -10(k-1), which moves Pages so that page k's centre lands at x 0.
		screen.pos = new Vector3 [7];
		for (int k = 1; k <= 7; k++)
			screen.pos [k - 1] = new Vector3 (-(k - 1) * 10, 0, 0);
		screen.selectButton = Make ("Select");
		screen.loadingMenu = Off (Make ("Loading"));
		screen.filling = Off (Make ("Filling"));
		Make ("Filler", screen.filling).AddComponent<Image> ().fillAmount = 0;
		Make ("Percentage", screen.filling).AddComponent<Text> ();
		Make ("Depth");
	}

	/// <summary>
	/// Tiles L1 to L8 off screen, each holding its lock.
	/// </summary>
	static void LevelsScriptScreen ()
	{
		LevelsScript screen = Make ("LevelSelection").AddComponent<LevelsScript> ();
		float[] column = { -10, -0.95f, 0.95f, 10 };
		for (int k = 1; k <= 8; k++) {
			int c = (k - 1) % 4;
			// Column c takes x from the table, with y -10 for the two middle columns and 0 for the
			// outer ones, so L1 and L5 share (-10, 0); each lock is a child named with a lowercase
			// l, at the tile's own position.
			Make ("l" + k, Make ("L" + k, null, column [c], c == 1 || c == 2 ? -10 : 0));
		}
		screen.loadingMenu = Off (Make ("Loading"));
	}

	static void LevelsScript2Screen ()
	{
		LevelsScript2 screen = Make ("LevelSelection").AddComponent<LevelsScript2> ();
		screen.button1 = Make ("Page1");
		screen.button2 = Make ("Page2");
		screen.Levels = new GameObject [16];
		screen.locks = new GameObject [16];
		for (int k = 1; k <= 16; k++) {
			// Levels 1 to 8 hang under Page1 and 9 to 16 under Page2, at x -3.5 to 3.5, so level 1
			// and level 9 both sit at -3.5.
			screen.Levels [k - 1] = Make ("Level" + k, k <= 8 ? screen.button1 : screen.button2, (k - 1) % 8 - 3.5f);
			screen.locks [k - 1] = Make ("Lock", screen.Levels [k - 1]);
		}
		screen.left = Arrow ("Left");
		screen.right = Arrow ("Right");
		screen.loadingMenu = Off (Make ("Loading"));
		// Filling itself stays active, but under the inactive Loading it is inactive in the
		// hierarchy.
		screen.filling = Make ("Filling", screen.loadingMenu);
		screen.filling.AddComponent<tk2dClippedSprite> ();
	}

	static GameObject Arrow (string name)
	{
		GameObject arrow = Make (name);
		arrow.AddComponent<tk2dButton> ();
		arrow.AddComponent<tk2dSprite> ();
		return arrow;
	}

	/// <summary>
	/// Each level's rings stand 10 units apart from (5600, 0.44, -1900) along x.
	/// </summary>
	static void PlayScreen ()
	{
		play game = Make ("play").AddComponent<play> ();
		game.m_camera = Make ("Main Camera");
		game.m_camera.AddComponent<RCC_Camera> ();
		game.parkingPoint = Make ("ParkingPoint");
		game.parkingPoint.AddComponent<checkDistance> ();
		game.parkingPoint.AddComponent<MeshRenderer> ();
		game.parkingPoint.AddComponent<PointBlink> ();
		GameObject[] cars = new GameObject [4];
		for (int k = 1; k <= 4; k++) {
			// Cars stand at x 10 to 40, each with a non-trigger collider of radius 0.5. canControl
			// starts false, so the host's drive command won't move a car until that flag is set.
			GameObject car = cars [k - 1] = Make ("car" + k, null, k * 10, 0.44f);
			car.tag = "Player";
			car.AddComponent<Rigidbody> ();
			car.AddComponent<Collider> ();
			car.AddComponent<RCC_CarControllerV3> ();
			Off (Make ("BackCamera", car));
		}
		game.car1 = cars [0];
		game.car2 = cars [1];
		game.car3 = cars [2];
		game.car4 = cars [3];
		for (int n = 1; n <= 20; n++) {
			// levels_hurdles is filled by index, not created, so play must already hold an array
			// of at least twenty; every level starts off at the same point.
			GameObject level = game.levels_hurdles [n - 1] = Off (Make ("Level" + n, null, 5600, 0.44f, -1900));
			for (int r = 1; r <= 3; r++) {
				// Rings stand at world x 5600, 5610 and 5620. The first two are tagged "point" and
				// the last "pointEnd", and only the first starts active, so a ring's trigger can
				// fire only once its level is on too.
				GameObject ring = Make ("point (" + r + ")", level, (r - 1) * 10);
				ring.tag = r < 3 ? "point" : "pointEnd";
				Collider trigger = ring.AddComponent<Collider> ();
				trigger.isTrigger = true;
				trigger.radius = 3;
				ring.AddComponent<rings_collect> ();
				ring.SetActive (r == 1);
			}
		}
		game.map = Make ("map", null, 5, 3, 7);
		game.map.AddComponent<PosZero> ();
		Make ("BgSound").AddComponent<AudioSource> ();
		GameObject hud = Make ("tk2dCamera");
		hud.AddComponent<tk2dcam> ().timer = Make ("timer", hud, -5, 2).AddComponent<tk2dTextMesh> ();
		Make ("pause_button", hud, 5, 2);
		GameObject buttons = Make ("ControllerButtons");
		foreach (string name in new[] { "Gas", "Handbrake", "Gear" })
			Make (name, buttons).AddComponent<RectTransform> ();
		Make ("Right", buttons).AddComponent<Image> ();
		Make ("Left", buttons).AddComponent<Image> ();
		GameObject canvas = Make ("RCCCanvas");
		Make ("ChangeCameraButton", canvas).AddComponent<RectTransform> ();
		Make ("SteeringWheel", canvas).AddComponent<Image> ();
		GameObject pause = Make ("pause_screen", null, 0, 15);
		tk2dSpriteCollectionData icons = new tk2dSpriteCollectionData { spriteNames = new[] { "stearing", "stearingdull", "R_L", "R_Ldull" } };
		Make ("SteerControlles", pause).AddComponent<tk2dSprite> ().Collection = icons;
		Make ("RightLeftControlles", pause).AddComponent<tk2dSprite> ().Collection = icons;
		foreach (string name in new[] { "level_complete_screen", "game_complete_screen", "game_over_screen_1", "game_over_screen" })
			Make (name, null, 0, 15);
	}
}
