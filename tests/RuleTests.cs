/*
 * Starts a fresh example run through PlayTest for each rule, sets PlayerPrefs first where a rule
 * needs a balance or an unlock level, then reads the screens or the saved values.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, each on a path that no job test takes.</summary>
public class RuleTests : PlayTest {
	[Fact]
	public void ShowroomWrapsAtBothEndsWithTheSliders () {
		// Back from car 0 wraps to car 4, priced 4000, and Next from there wraps back to car 0,
		// shown as Mine.
		var screens = Screens ("Play", "Back", "show", "Next", "show");
		Assert.Contains ("Price \"4000\"", screens [1]);
		Assert.Contains ("TopSpeed value 115\nHandling value 120\nSuspension value 110", screens [1]);
		Assert.Contains ("Price \"Mine\"", screens [2]);
		Assert.Contains ("TopSpeed value 35\nHandling value 40\nSuspension value 30", screens [2]);
	}

	[Fact]
	public void UnlockTakesExactlyThePriceAndLessOpensTheCashDialog () {
		// 499 is one short of car 1's price of 500, and 500 is exactly enough, leaving 0.
		PlayerPrefs.SetInt ("TotalEarning", 499);
		var screens = Screens ("Play", "Next", "Unlock", "show", "Ok", "Select", "show");
		Assert.Contains ("TotalEarning \"499\"", screens [1]);
		Assert.Contains ("CashDialog open", screens [1]);
		Assert.Contains ("locked: Select", screens [1]);
		Assert.Contains ("CashDialog closed", screens [2]);

		PlayerPrefs.SetInt ("TotalEarning", 500);
		Play ("Play", "Next", "Unlock", "Select");
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalEarning"));
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedCar"));
	}

	[Fact]
	public void LevelMapOpensEveryLevelPastTotalLevels () {
		// 20 is past the 12 levels, so no button should stay disabled or keep its lock image.
		PlayerPrefs.SetInt ("unlockLevel", 20);
		string screen = Play ("Play", "Select", "show");
		Assert.DoesNotContain ("disabled", screen);
		Assert.DoesNotContain ("image", screen);
	}

	[Fact]
	public void FillResetsWhenTheCarTurnsAwayOrLeaves () {
		// Half a second on Parking1 fills to 0.43. Turning to yaw 30 hides the fill, and leaving
		// and coming back starts it from zero again, so each later screen also shows 0.43.
		var screens = Screens ([.. round, "drive -6 10 0", "wait 0.5", "drive -6 10 30", "show", "drive -6 10 0", "wait 0.5", "show", "drive 0 0 0", "drive -6 10 0", "wait 0.5", "show"]);
		Assert.DoesNotContain ("ParkingFill", screens [1]);
		Assert.Contains ("ParkingFill image fill 0.43", screens [2]);
		Assert.Contains ("ParkingFill image fill 0.43", screens [3]);
	}

	[Fact]
	public void WinningAnEarlierLevelKeepsTheHigherUnlock () {
		PlayerPrefs.SetInt ("unlockLevel", 5);
		PlayerPrefs.SetInt ("TotalEarning", 100);
		// Winning level 3 keeps the higher unlock of 5, and the balance goes from 100 to 1600.
		Play ([.. round, .. parkAll]);
		Assert.Equal (5, PlayerPrefs.GetInt ("unlockLevel"));
		Assert.Equal (1600, PlayerPrefs.GetInt ("TotalEarning"));
	}

	[Fact]
	public void PauseFreezesTimeTwoSecondsLaterUnlessResumedBefore () {
		// Each "swipe 0 100" rolls the camera by 2.08 only while time runs. Two seconds into a
		// pause the roll stays at -2.08, and resuming within a second keeps time running.
		var screens = Screens ([.. round, "BtnPause", "swipe 0 100", "show", "wait 2", "swipe 0 100", "show", "BtnResume", "swipe 0 100", "show", "BtnPause", "wait 1", "BtnResume", "wait 2", "swipe 0 100", "show"]);
		Assert.Contains ("PauseDialog open", screens [1]);
		Assert.Contains ("Camera at (0.00, 5.00, -10.00) facing (0.00, 0.00, -2.08)", screens [1]);
		Assert.Contains ("facing (0.00, 0.00, -2.08)", screens [2]);
		Assert.Contains ("PauseDialog closed", screens [3]);
		Assert.Contains ("facing (0.00, 0.00, -4.17)", screens [3]);
		Assert.Contains ("facing (0.00, 0.00, -6.25)", screens [4]);
	}

	[Fact]
	public void NextAfterTheLastLevelWrapsToTheFirst () {
		PlayerPrefs.SetInt ("unlockLevel", 11);
		// With unlockLevel 11, BtnNext from scene 3 opens 4, and from scene 14, the twelfth level,
		// it wraps to 3.
		var screens = Screens ("Play", "Select", "OpenLevel 3", "BtnNext", "show", "BtnLevels", "OpenLevel 14", "BtnNext", "show");
		Assert.StartsWith ("4\n", screens [1]);
		Assert.StartsWith ("3\n", screens [2]);
	}
}
