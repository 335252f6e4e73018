/*
 * Checks the main menu: its intro tweens, where its buttons lead, and the exit dialog that blocks
 * them.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void IntroSlidesTheButtonsAndLogoInAndTurnsTheLogoThreeTimes ()
	{
		Open ();
		Run ("wait 0.22");
		// Three turns in 1.1 s: a fifth of the time is 216 degrees.
		Assert.Equal (216f, Get ("Logo").transform.eulerAngles.z, 0);
		Run ("wait 2");
		// After 2.22 s the intro has settled at these resting positions, with the logo's spin back
		// at 0 degrees.
		At (2.75f, -1, 0, Get ("Play").transform.localPosition);
		At (-2.75f, -1, 0, Get ("RateUs").transform.localPosition);
		At (-1.99f, 0.97f, 0, Get ("Logo").transform.localPosition);
		Assert.Equal (0f, Get ("Logo").transform.eulerAngles.z, 0);
	}

	[Fact]
	public void ButtonsOpenLevelSelectionTheStoreAndRateUs ()
	{
		Open ();
		string output = Run ("tap MainMenu btnFun", "tap MainMenu btnRateUs", "tap MainMenu btnPlay");
		Assert.Contains ("url: https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en", output);
		Assert.Contains ("ads: RateUs", output);
		Assert.Equal ("levelselection", Scene);
	}

	[Fact]
	public void ExitDialogBlocksTheButtonsUntilNoAndYesQuits ()
	{
		Open ();
		Run ("key Escape", "wait 1");
		At (0, 0, 0, Get ("Dialog").transform.localPosition);
		// While the dialog is up, none of the three buttons prints anything or changes the scene.
		string output = Run ("tap MainMenu btnPlay", "tap MainMenu btnFun", "tap MainMenu btnRateUs");
		Assert.DoesNotContain ("url:", output);
		Assert.DoesNotContain ("ads:", output);
		Assert.Equal ("menu", Scene);

		Run ("tap MainMenu btnNo", "wait 1");
		At (0, -15, 0, Get ("Dialog").transform.localPosition);
		Run ("tap MainMenu exit", "wait 1");
		At (0, 0, 0, Get ("Dialog").transform.localPosition);
		// Yes prints exactly one quit line and the scene stays, so No and Play still work
		// afterwards.
		Assert.Equal ("quit\n", Run ("tap MainMenu btnYes"));
		Run ("tap MainMenu btnNo", "tap MainMenu btnPlay");
		Assert.Equal ("levelselection", Scene);
	}
}
