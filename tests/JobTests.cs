/*
 * Runs the built example through PlayTest, one fresh run per test, and checks the printed screens,
 * the log and the saved PlayerPrefs. The tests walk the scenes as a player does: the menu is scene
 * 0, Play leads to the showroom (1), Select to the level map (2), and OpenLevel n to the round in
 * scene n. Settings that a test needs, such as a balance, are written to PlayerPrefs before the
 * run.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game.</summary>
public class JobTests : PlayTest {
	[Fact]
	public void MainMenuSetsTheControlsAndOpensItsDialogs () {
		var screens = Screens ("show", "Tilt", "SettingClose", "key Escape", "show", "NoBtn", "YesBtn", "show");
		Assert.Equal (3, screens.Length);
		Assert.Contains ("Settings open", screens [1]);
		Assert.Contains ("ExitDialog open", screens [2]);
		Assert.Contains ("Settings closed", screens [2]);
		Assert.Equal (1, PlayerPrefs.GetInt ("TiltCont"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Steeringcont"));

		screens = Screens ("Play", "PreviousLevel", "show");
		// Each screen begins with the scene number that follows the "scene " split, so "0\n" means
		// PreviousLevel led back to the menu.
		Assert.StartsWith ("0\n", screens [1]);
		Assert.Contains ("Settings closed", screens [1]);
		Assert.Equal (1, PlayerPrefs.GetInt ("Steeringcont"));
	}

	[Fact]
	public void ShowroomSellsACarAndSelectsIt () {
		// 600 covers car 1's price of 500, which leaves the 100 that the second screen shows.
		PlayerPrefs.SetInt ("TotalEarning", 600);
		var screens = Screens ("Play", "Next", "show", "Unlock", "wait 2", "show", "Select", "show");
		Assert.Contains ("Price \"500\"\nTotalEarning \"600\"\nUnlock enabled", screens [1]);
		Assert.Contains ("TopSpeed value 55", screens [1]);
		Assert.Contains ("Price \"Mine\"\nTotalEarning \"100\"\nSelect enabled", screens [2]);
		// Car1 stands at x = 10, so after "wait 2" the camera is expected just short of it.
		Assert.Contains ("Camera at (9.9", screens [2]);
		Assert.StartsWith ("2\n", screens [3]);
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedCar"));
	}

	[Fact]
	public void LevelMapOpensTheUnlockedLevels () {
		// With unlockLevel 2 the test expects OpenLevel 5 enabled and OpenLevel 6 locked, with its
		// Lock image still shown.
		PlayerPrefs.SetInt ("unlockLevel", 2);
		var screens = Screens ("Play", "Select", "show", "OpenLevel 6", "OpenLevel 5", "show");
		Assert.Contains ("OpenLevel 5 enabled\nLock5\n", screens [1]);
		Assert.Contains ("OpenLevel 6 disabled\nLock6 image", screens [1]);
		// The refused click prints before the next show, so it falls in screens [1].
		Assert.Contains ("locked: OpenLevel 6", screens [1]);
		Assert.StartsWith ("5\n", screens [2]);
	}

	[Fact]
	public void RoundWithTheSelectedCarRunsOutOfTime () {
		PlayerPrefs.SetInt ("TotalEarning", 700);
		// 700 buys car 1 for 500, so the round should start with Car1 rather than Car0.
		var screens = Screens ("Play", "Next", "Unlock", "Select", "OpenLevel 3", "show", "StartOk", "wait 1.5", "show", "wait 60", "show");
		Assert.Contains ("StartDialog open", screens [1]);
		Assert.Contains ("Car1 at", screens [1]);
		Assert.DoesNotContain ("Car0", screens [1]);
		// After StartOk and 1.5 seconds, the 60-second timer should read 58.
		Assert.Contains ("TimeRemaining \"58\"", screens [2]);
		Assert.Contains ("TimeUpDialog open", screens [3]);
		Assert.Contains ("sound: failure", log);
	}

	[Fact]
	public void ParkingOnEverySpotWinsTheRoundWithStars () {
		// Once the car has parked on Parking1 it is frozen, so "drive 0 0 0" is refused; that
		// refusal is the "no car to drive" in screens [0]. The last steps of parkAll then park on
		// the other two spots.
		var screens = Screens ([.. round, "drive -6 -8 0", "drive -6 10 0", "wait 1", "drive 0 0 0", "show", "ObjectiveOK", "show", .. parkAll.Skip (3)]);
		Assert.Contains ("Parking1 at", screens [1]);
		Assert.Contains ("ObjectiveDialog open\nCar0 at (-6.00, 0.50, 10.00) facing (0.00, 0.00, 0.00) frozen", screens [1]);
		Assert.Contains ("no car to drive", screens [0]);
		Assert.DoesNotContain ("Parking1", screens [2]);
		Assert.Contains ("Parking2 at", screens [2]);
		Assert.Contains ("SuccessDialog open", screens [3]);
		Assert.Contains ("LevelScore \"1700\"\nStarLeft\nStarMiddle\nStarRight", screens [3]);
		Assert.DoesNotContain ("Bonus1", screens [3]);
		Assert.Contains ("sound: diamond", log);
		Assert.Equal (1, PlayerPrefs.GetInt ("unlockLevel"));
		Assert.Equal (1700, PlayerPrefs.GetInt ("TotalEarning"));
	}

	[Fact]
	public void ArrowTurnsTowardTheActiveSpot () {
		var screens = Screens ([.. round, "show", .. parkAll.Take (3), "show"]);
		// The arrow is at (0, 2, 0) and Parking1 at (-6, 0, 10), so d = (-6, -2, 10): yaw = atan2
		// (-6, 10) = -30.96 and pitch = atan2 (2, 11.66) = 9.73. Toward Parking2, d = (0, -2, 10)
		// gives pitch 11.31 and yaw 0.
		Assert.Contains ("Arrow at (0.00, 2.00, 0.00) facing (9.73, -30.96, 0.00)", screens [1]);
		Assert.Contains ("Arrow at (0.00, 2.00, 0.00) facing (11.31, 0.00, 0.00)", screens [2]);
	}

	[Fact]
	public void SwipeTurnsTheCameraWithTheRollClamped () {
		var screens = Screens ("Play", "wait 0.06", "swipe 200 0", "show", "swipe 0 5000", "show");
		// The 200-pixel sideways swipe gives a yaw of 4.17, and the 5000-pixel upward one leaves
		// yaw alone and stops the roll at -20.
		Assert.Contains ("Camera at (0.00, 0.00, 0.00) facing (0.00, 4.17, 0.00)", screens [1]);
		Assert.Contains ("facing (0.00, 4.17, -20.00)", screens [2]);
	}

	[Fact]
	public void ReturnSavesAScreenshotUnderTheFirstFreeNumber () {
		File.WriteAllText ("screenshot1.png", "kept");
		// screenshot1.png already exists, so the two presses should write 2 and 3 and leave 1 as
		// it was.
		Play ("key Return", "key Return");
		Assert.Equal ("kept", File.ReadAllText ("screenshot1.png"));
		Assert.True (File.Exists ("screenshot2.png"));
		Assert.True (File.Exists ("screenshot3.png"));
	}

	[Fact]
	public void AdsAlternateAndAnInterstitialIsPreloadedOnEvenCounts () {
		string output = Play ([.. round, "DiaDamaged", "show", "BtnRestart", "StartOk", "DiaDamaged", "BtnRestart", "StartOk", "DiaDamaged", "BtnRestart", "StartOk", "DiaDamaged", "BtnLevels"]);
		Assert.Contains ("DamagedDialog open", output);
		var ads = output.Split ('\n').Where (l => l.Contains ("interstitial shown")).Select (l => l [0]);
		// Each interstitial line begins with C for Chartboost or A for AdMob, so the order of ads
		// reads as letters.
		Assert.Equal ("CACAA", string.Concat (ads));
		Assert.Contains ("ad initialized with count:2", log);
		Assert.Contains ("ad initialized with count:4", log);
		Assert.DoesNotContain ("count:1", log);
		Assert.DoesNotContain ("count:3", log);
	}
}
