/*
 * Checks the level-selection screens reached from the menu: the default LevelController and the
 * LevelsScript and LevelsScript2 variants that Open can start instead. Each test seeds progress
 * through Open, drives taps, keys and waits through Run, then reads object states, positions and
 * PlayerPrefs. Open clears PlayerPrefs first, so a second Open inside one test starts from no
 * progress.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : GameTest
{
	[Fact]
	public void OpensWithLevelsUnlockedCompletedAndTheLastPlayedPage ()
	{
		Open (level: 5, last: 5);
		Run ("tap MainMenu btnPlay", "wait 0.3");
		for (int k = 1; k <= 6; k++) {
			// With Level and levelConditions both 5, levels 1 to 5 are unlocked but only 1 to 4
			// carry the Complete mark.
			Assert.Equal (k > 5, Child ("Level" + k, "Lock"));
			Assert.Equal (k < 5, Child ("Level" + k, "Complete"));
		}
		Assert.False (Active ("Select"));
		// This is the Pages offset expected for a last-played level of 5; level 20 expects -60
		// below.
		At (-10, 0, 0, Get ("Pages").transform.localPosition);
	}

	[Theory]
	[InlineData (0, false)]
	[InlineData (1, true)]
	public void LevelTwentyIsCompleteOnlyWhenAllComplete (int allComplete, bool complete)
	{
		Open (level: 20, last: 20, allComplete: allComplete);
		Run ("tap MainMenu btnPlay", "wait 0.3");
		// Level 19, below the unlocked 20, is complete either way, while level 20 follows
		// AllComplete alone.
		Assert.Equal (complete, Child ("Level20", "Complete"));
		Assert.True (Child ("Level19", "Complete"));
		At (-60, 0, 0, Get ("Pages").transform.localPosition);
	}

	[Fact]
	public void FirstRunUnlocksLevelOneOnPageOne ()
	{
		Open ();
		Run ("tap MainMenu btnPlay");
		// Open saves nothing for zero values, so these two 1s are written when the screen is first
		// entered.
		Assert.Equal ((1, 1), (PlayerPrefs.GetInt ("Level"), PlayerPrefs.GetInt ("levelConditions")));
		Assert.False (Child ("Level1", "Lock"));
		Assert.True (Child ("Level2", "Lock"));
	}

	[Fact]
	public void PickingHighlightsOneUnlockedLevelAndPagesWrap ()
	{
		Open (level: 3);
		Run ("tap MainMenu btnPlay", "tap LevelSelection OnButtonClick 2", "tap LevelSelection OnButtonClick 3");
		Assert.True (Active ("Select"));
		Assert.False (Child ("Level2", "Highlight"));
		Assert.True (Child ("Level3", "Highlight"));
		// Level 4 is locked at Level 3, so picking it leaves the earlier highlight in place.
		Run ("tap LevelSelection OnButtonClick 4");
		Assert.False (Child ("Level4", "Highlight"));
		Assert.True (Child ("Level3", "Highlight"));

		// Back from the opening page wraps to -60, and two Next taps bring the strip back to -10.
		Run ("tap LevelSelection BackButton", "wait 0.3");
		At (-60, 0, 0, Get ("Pages").transform.localPosition);
		Run ("tap LevelSelection NextButton", "tap LevelSelection NextButton", "wait 0.3");
		At (-10, 0, 0, Get ("Pages").transform.localPosition);
	}

	[Fact]
	public void PlayShowsTheLoadingBarAndLoadsTheLevelWhileMenuWaits ()
	{
		Open (level: 2);
		Run ("tap MainMenu btnPlay", "tap LevelSelection OnButtonClick 2");
		// Escape and GotoMenu are tapped while loading; the scene checks below show they do not
		// leave for the menu.
		string output = Run ("tap LevelSelection PlayButton", "wait 0.04", "key Escape", "tap LevelSelection GotoMenu");
		Assert.Contains ("ads: ShowAdmobInterstitial", output);
		Assert.True (Active ("Loading"));
		Assert.False (Active ("Depth"));
		// These are read 0.04 s into loading, where the test expects the bar and its label at
		// half.
		Assert.Equal (0.5f, Get<Image> ("Filler").fillAmount, 3);
		Assert.Equal ("50%", Get<Text> ("Percentage").text);
		Run ("wait 0.1");
		Assert.Equal ("playscreen", Scene);
		Assert.Equal (2, PlayerPrefs.GetInt ("levelConditions"));
	}

	[Fact]
	public void EscapeAndTheMenuButtonGoToTheMenu ()
	{
		Open ();
		Run ("tap MainMenu btnPlay", "key Escape");
		Assert.Equal ("menu", Scene);
		Run ("tap MainMenu btnPlay", "tap LevelSelection GotoMenu");
		Assert.Equal ("menu", Scene);
	}

	[Fact]
	public void LevelsScriptSlidesTilesInAndLoadsOnlyUnlockedLevels ()
	{
		Open ("LevelsScript", level: 2);
		Run ("tap MainMenu btnPlay", "wait 1");
		At (-2.84f, 0, 0, Get ("L1").transform.position);
		Run ("wait 0.5");
		At (-2.84f, 0.44f, 0, Get ("L1").transform.position);
		At (-0.95f, 0.445f, 0, Get ("L2").transform.position);
		Assert.False (Active ("l2"));
		Assert.True (Active ("l3"));
		// Level 3 is locked, so the tap leaves the scene on levelselection.
		Run ("tap LevelSelection btnLevel 3");
		Assert.Equal ("levelselection", Scene);
		Run ("tap LevelSelection btnLevel 2");
		Assert.Equal ("playscreen", Scene);
		Assert.Equal (2, PlayerPrefs.GetInt ("levelConditions"));

		Open ("LevelsScript");
		Run ("tap MainMenu btnPlay", "key Escape");
		Assert.Equal ("menu", Scene);
	}

	static void Arrow (string name, bool enabled)
	{
		Assert.Equal (enabled, Get<tk2dButton> (name).enabled);
		// A disabled arrow is dimmed to alpha 120/255, about 0.471, compared to three decimals.
		Assert.Equal (enabled ? 1 : 120 / 255f, Get<tk2dSprite> (name).color.a, 3);
	}

	[Fact]
	public void LevelsScript2PagesWithArrowsAndLoadsUnlockedLevels ()
	{
		Open ("LevelsScript2", level: 10, last: 10);
		Run ("tap MainMenu btnPlay");
		Assert.True (Active ("Page2"));
		Assert.False (Active ("Page1"));
		Arrow ("Right", false);
		Arrow ("Left", true);
		Assert.False (Child ("Level10", "Lock"));
		Assert.True (Child ("Level11", "Lock"));
		Run ("tap LevelSelection leftBtnFunc");
		Assert.True (Active ("Page1"));
		Arrow ("Left", false);
		Arrow ("Right", true);

		// Level 11 is past the saved 10, so tapping it prints nothing.
		Assert.Equal ("", Run ("tap LevelSelection btnLevel 11"));
		string output = Run ("tap LevelSelection btnLevel 9", "wait 0.02");
		Assert.Contains ("ads: ShowAdmobInterstitial", output);
		Assert.True (Active ("Loading"));
		Assert.Equal (0.2f, Get<tk2dClippedSprite> ("Filling").ClipRect.x, 4);
		// A second tap during loading prints nothing, so the interstitial is shown only once.
		Assert.Equal ("", Run ("tap LevelSelection btnLevel 9"));
		Run ("wait 0.2");
		Assert.Equal ("playscreen", Scene);
		Assert.Equal (9, PlayerPrefs.GetInt ("levelConditions"));

		Open ("LevelsScript2");
		Run ("tap MainMenu btnPlay", "tap LevelSelection mainMenu", "wait 0.2");
		Assert.Equal ("menu", Scene);
		Run ("tap MainMenu btnPlay", "key Escape");
		Assert.Equal ("menu", Scene);
	}
}
