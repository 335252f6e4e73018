/*
 * Plays levels through their start, rings, parking, game over, countdown, pause and controls, and
 * the menus after a level. Play loads a level from the menu and Park drives the car through the
 * three ring positions onto a spot. Tests then read GameManager flags, panel positions,
 * Time.timeScale, AudioListener.pause and printed lines. Panels are read at y 15 when hidden and
 * at the origin when shown.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
	/// <summary>
	/// Level 1's parking spot, the position Park is given to complete level 1.
	/// </summary>
	const string Spot1 = "5631.88 0.12 -1777.83";

	static float Alpha (string name)
	{
		return Get<Image> (name).color.a;
	}

	static bool BackCamera { get { return Child ("car1", "BackCamera"); } }

	[Fact]
	public void LevelStartsWithItsHurdlesCarPosesCountdownAndControls ()
	{
		Open (level: 2);
		Assert.Contains ("You are playing level No2", Play (2));
		Assert.True (Active ("Level2"));
		Assert.False (Active ("Level1"));
		// Level 2's car pose and parking point differ from level 1's Spot1.
		At (5671, 0.44f, -1899, Get ("car2").transform.position);
		At (5629.13f, 0.12f, -1815.35f, Get ("ParkingPoint").transform.position);
		Assert.Equal (270f, Get ("ParkingPoint").transform.eulerAngles.y, 1);
		Assert.Equal ("01:59", Get<tk2dTextMesh> ("timer").text);
		Assert.True (Get<RCC_CarControllerV3> ("car2").canControl);
		Assert.Same (Get ("car2"), Get<RCC_Camera> ("Main Camera").playerCar);
		Assert.True (Get<AudioSource> ("BgSound").isPlaying);
		// Alpha 1 means shown: arrows on and wheel hidden, matching the RCC_Settings
		// steering-wheel flag that Open turns off.
		Assert.Equal ((1f, 1f, 0f), (Alpha ("Right"), Alpha ("Left"), Alpha ("SteeringWheel")));
		Assert.Equal (2, Get<tk2dSprite> ("RightLeftControlles").spriteId);
		At (1, 1, 1, Get<RectTransform> ("Gas").localScale);
		At (-5, 2, 0, Get ("timer").transform.localPosition);
	}

	[Fact]
	public void EachRingShowsTheNextAndTheLastOpensTheParking ()
	{
		Open ();
		Play (1);
		Run ("drive car1 5600 0.44 -1900");
		// The first ring turns itself off and turns on only the next one.
		Assert.Equal ((false, true, false), (Active ("point (1)"), Active ("point (2)"), Active ("point (3)")));
		Run ("drive car1 5610 0.44 -1900");
		Assert.Equal ((false, true), (Active ("point (2)"), Active ("point (3)")));
		Assert.False (Get<checkDistance> ("ParkingPoint").hitAllPoints);
		Run ("drive car1 5620 0.44 -1900");
		Assert.False (Active ("point (3)"));
		Assert.True (Get<checkDistance> ("ParkingPoint").hitAllPoints);
	}

	[Fact]
	public void RingWithNoNextOneShowsNothing ()
	{
		Open ();
		Play (1);
		GameManager.Instance.rings_collected = 2;
		// With two rings already counted, the first ring has no next one to show, so all three end
		// off and nothing is printed.
		Assert.Equal ("", Run ("drive car1 5600 0.44 -1900"));
		Assert.Equal ((false, false, false), (Active ("point (1)"), Active ("point (2)"), Active ("point (3)")));
	}

	[Fact]
	public void ParkingCompletesTheLevelUnlocksTheNextAndFreezes ()
	{
		Open ();
		Play (1);
		string output = Park ("car1", Spot1);
		Assert.Contains ("level updated to 2", output);
		Assert.Contains ("ads: ShowChartboost", output);
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
		// The complete panel at the origin, controls scaled to zero, a zero timeScale and paused
		// audio make up the frozen state.
		At (0, 0, 0, Get ("level_complete_screen").transform.position);
		At (0, 0, 0, Get<RectTransform> ("Gas").localScale);
		Assert.Equal (0, Time.timeScale);
		Assert.True (AudioListener.pause);
	}

	[Fact]
	public void ParkingNeedsAllRingsAndTheSpotWithinOneUnit ()
	{
		Open ();
		Play (1);
		Run ("drive car1 " + Spot1);
		Assert.False (GameManager.Instance.levelComplete);
		// Spot1's y is 0.12, so 1.5 is 1.38 away, past one unit, while 0.9 below is 0.78 away,
		// inside it.
		Run ("drive car1 5600 0.44 -1900", "drive car1 5610 0.44 -1900", "drive car1 5620 0.44 -1900", "drive car1 5631.88 1.5 -1777.83");
		Assert.False (GameManager.Instance.levelComplete);
		Run ("drive car1 5631.88 0.9 -1777.83");
		Assert.True (GameManager.Instance.levelComplete);
	}

	[Fact]
	public void ReplayingAnEarlierLevelUnlocksNothing ()
	{
		Open (level: 3);
		Play (1);
		Assert.DoesNotContain ("level updated", Park ("car1", Spot1));
		// Level 3 is saved, so finishing level 1 leaves Level at 3.
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
		At (0, 0, 0, Get ("level_complete_screen").transform.position);
	}

	[Fact]
	public void LevelTwentyMarksAllCompleteAndShowsTheGameCompletePanel ()
	{
		Open (level: 20);
		Play (20);
		// Level 20 is the last: no further level is written, AllComplete becomes 1, and the
		// game-complete panel shows in place of the level-complete one.
		Assert.DoesNotContain ("level updated", Park ("car4", "5628.96 12.04 -1800.33"));
		Assert.Equal ((20, 1), (PlayerPrefs.GetInt ("Level"), PlayerPrefs.GetInt ("AllComplete")));
		At (0, 0, 0, Get ("game_complete_screen").transform.position);
		At (0, 15, 0, Get ("level_complete_screen").transform.position);
	}

	[Fact]
	public void GameOverShowsItsPanelAfterThreeSecondsThenFreezes ()
	{
		Open ();
		Play (1);
		Run ("tap play GameOver", "wait 2.9");
		// At 2.9 s the panel is still hidden; by 3.7 s it has come in with an ad.
		At (0, 15, 0, Get ("game_over_screen_1").transform.position);
		Assert.Contains ("ads: ShowUnityAd", Run ("wait 0.8"));
		At (0, 0, 0, Get ("game_over_screen_1").transform.position);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void GameOverIsIgnoredWhilePausedAndOnceComplete ()
	{
		Open ();
		Play (1);
		Run ("tap tk2dCamera pause_game", "tap play GameOver");
		Assert.False (GameManager.Instance.gameOver);
		Run ("tap play resume_game", "wait 0.6");
		Park ("car1", Spot1);
		Run ("tap play GameOver", "wait 4");
		// A game over while paused is dropped, and so is one sent after parking.
		Assert.False (GameManager.Instance.gameOver);
		At (0, 15, 0, Get ("game_over_screen_1").transform.position);
	}

	[Fact]
	public void CountdownShowsMinutesAndSecondsAndEndsOnTimeOut ()
	{
		Open (level: 3);
		Play (3);
		// At 40 s in, the timer reads 00:59, so the 61 s wait runs past zero and into the
		// game-over panel.
		Run ("wait 40");
		Assert.Equal ("00:59", Get<tk2dTextMesh> ("timer").text);
		Assert.Contains ("ads: ShowUnityAd", Run ("wait 61"));
		Assert.Equal ("00:00", Get<tk2dTextMesh> ("timer").text);
		At (0, 0, 0, Get ("game_over_screen").transform.position);
		// drive prints that the car cannot move while play is stopped.
		Assert.Contains ("car3 cannot move", Run ("drive car3 0 0 0"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void PauseHoldsTheCarAndHidesTheControlsUntilResume ()
	{
		Open ();
		Play (1);
		Run ("tap tk2dCamera pause_game", "wait 0.3");
		Assert.Contains ("car1 cannot move", Run ("drive car1 0 0 0"));
		At (0, 0, 0, Get<RectTransform> ("Gas").localScale);
		// Pausing slides the timer up from y 2 to y 15, and resume returns it.
		At (-5, 15, 0, Get ("timer").transform.localPosition);
		At (0, 0, 0, Get ("pause_screen").transform.position);
		Assert.Equal (0, Time.timeScale);
		Run ("tap play resume_game", "wait 0.6");
		Assert.False (GameManager.Instance.pause);
		Assert.Equal (1, Time.timeScale);
		At (0, 15, 0, Get ("pause_screen").transform.position);
		At (1, 1, 1, Get<RectTransform> ("Gas").localScale);
		At (-5, 2, 0, Get ("timer").transform.localPosition);
		// Once resumed, drive moves the car again, here to the origin.
		Run ("drive car1 0 0 0");
		At (0, 0, 0, Get ("car1").transform.position);
	}

	[Fact]
	public void PauseIsRefusedAfterGameOverAndAfterCompletion ()
	{
		Open ();
		Play (1);
		// Pause right after a game over is refused; the second Open resets progress for the
		// completion case.
		Run ("tap play GameOver", "tap tk2dCamera pause_game");
		Assert.False (GameManager.Instance.pause);
		Open ();
		Play (1);
		Park ("car1", Spot1);
		Run ("tap tk2dCamera pause_game");
		Assert.False (GameManager.Instance.pause);
	}

	[Fact]
	public void SteeringChoiceSetsTheIconsAndTheControlsShownOnResume ()
	{
		Open ();
		Play (1);
		Run ("tap tk2dCamera pause_game", "wait 0.3", "tap tk2dCamera SteeringOn");
		// The two icons swap ids between 0/3 and 1/2 as the choice changes.
		Assert.Equal ((0, 3), (Get<tk2dSprite> ("SteerControlles").spriteId, Get<tk2dSprite> ("RightLeftControlles").spriteId));
		Run ("tap play resume_game", "wait 0.6");
		Assert.Equal ((0f, 0f, 1f), (Alpha ("Right"), Alpha ("Left"), Alpha ("SteeringWheel")));
		Run ("tap tk2dCamera pause_game", "wait 0.3", "tap tk2dCamera RightLeftOn");
		Assert.Equal ((1, 2), (Get<tk2dSprite> ("SteerControlles").spriteId, Get<tk2dSprite> ("RightLeftControlles").spriteId));
		Run ("tap play resume_game", "wait 0.6");
		Assert.Equal ((1f, 1f, 0f), (Alpha ("Right"), Alpha ("Left"), Alpha ("SteeringWheel")));
	}

	[Fact]
	public void BackCameraTogglesAndSurvivesHidingTheControls ()
	{
		Open ();
		Play (1);
		Run ("tap tk2dCamera BackCamera");
		Assert.True (BackCamera);
		Run ("tap tk2dCamera pause_game", "wait 0.3");
		// Pausing hides the back camera and resume restores it, so the tapped toggle outlasts the
		// pause.
		Assert.False (BackCamera);
		Run ("tap play resume_game", "wait 0.6");
		Assert.True (BackCamera);
		Run ("tap tk2dCamera BackCamera");
		Assert.False (BackCamera);
	}

	[Fact]
	public void AfterALevelReplayNextLevelMenuAndFinished ()
	{
		Open ();
		Play (1);
		Park ("car1", Spot1);
		Assert.Contains ("You are playing level No1", Run ("tap play replay_game"));
		// Replay restores timeScale 1 after completion froze it, and reloads level 1.
		Assert.Equal ((1f, "playscreen"), (Time.timeScale, Scene));
		Park ("car1", Spot1);
		Assert.Contains ("ads: VisibleAdmob", Run ("tap play next_level", "wait 0.3"));
		// next_level stores the following level as levelConditions and returns to levelselection,
		// not straight into play.
		Assert.Equal ((2, "levelselection"), (PlayerPrefs.GetInt ("levelConditions"), Scene));
		Assert.Contains ("You are playing level No2", Run ("tap LevelSelection OnButtonClick 2", "tap LevelSelection PlayButton", "wait 0.2"));
		Run ("tap play GameOver", "wait 4");
		Assert.Contains ("ads: ShowAdmobInterstitial", Run ("tap play goto_menu"));
		Assert.Equal ((1f, "menu"), (Time.timeScale, Scene));
		Play (1);
		Run ("tap play game_finished");
		Assert.Equal ("menu", Scene);

		Open ("LevelsScript");
		Run ("tap MainMenu btnPlay", "tap LevelSelection btnLevel 1", "wait 0.1");
		Park ("car1", Spot1);
		Run ("tap play next_level", "wait 0.1");
		// Under LevelsScript, next_level also clears the audio pause set on completion.
		Assert.Equal ((1f, false, "levelselection"), (Time.timeScale, AudioListener.pause, Scene));
	}

	[Fact]
	public void CameraDriftsAroundItsTargetThePointBlinksAndMapZeroes ()
	{
		Open ();
		Run ("wait 2");
		Transform camera = Get ("Main Camera").transform, logo = Get ("Logo").transform;
		Assert.True (camera.position.x > 1);
		Vector3 forward = camera.rotation * new Vector3 (0, 0, 1), toLogo = logo.position - camera.position;
		// Subtracting the unit vector toward the logo from the camera's forward leaves zero, so
		// the camera faces the logo while it drifts.
		At (0, 0, 0, forward - toLogo * (1 / toLogo.magnitude));

		Play (1);
		Run ("wait 0.4");
		// The point's renderer is off, on, then off across these waits, so it blinks.
		Assert.False (Get<MeshRenderer> ("ParkingPoint").enabled);
		Run ("wait 0.2");
		Assert.True (Get<MeshRenderer> ("ParkingPoint").enabled);
		Run ("wait 0.5");
		Assert.False (Get<MeshRenderer> ("ParkingPoint").enabled);
		Run ("tap map Zero");
		// Tapping map Zero puts the map at y 3 above the origin.
		At (0, 3, 0, Get ("map").transform.position);
	}
}
