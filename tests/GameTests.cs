/*
 * Plays the game from its start through the host's commands, as a player would, and reads what it
 * prints. The scripts share static state, so the tests run one at a time, each from a fresh start.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {

	/// <summary>
	/// The first tap goes from the main menu to scene selection and the second opens the selected
	/// level, which is level1 because SwipeControl.currentValue starts at 0.
	/// </summary>
	static readonly string[] Level1 = { "tap Play", "tap Play" };

	// Enough for the shown enemies' twentieth shot.
	const string UntilGameOver = "wait 42";

	/// <summary>
	/// Console.SetOut sends everything the engine, the stubs and the host print into this writer,
	/// which Run and Shown read.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own Host.Start: cleared
	/// PlayerPrefs, timeScale 1, sound unpaused and the main menu loaded.
	/// </summary>
	public GameTests () {
		Console.SetOut(output);
		Host.Start();
	}

	// Runs the commands and returns what they printed.
	string Run (params string[] commands) {
		// Without this clear, the returned text would also hold the launch output and earlier
		// runs.
		output.GetStringBuilder().Clear();
		foreach (string command in commands)
			Host.Command(command);
		return output.ToString();
	}

	// The last line printed: the scene and its shown objects.
	string Shown {
		// Each valid command ends by printing Describe, and TrimEnd drops the final newline so
		// that Last is not an empty string.
		get { return output.ToString().TrimEnd().Split('\n').Last(); }
	}

	// A touch at the centre of the shown enemy.
	string AtEnemy () {
		// Describe gives enemies in screen pixels: Enemy0 at world (-5, 2), with 480 / (2 × 5) =
		// 48 pixels per unit, prints at 400 − 240, 240 + 96 = 160,336. If no enemy is shown, the
		// groups are empty, and Command prints its usage line instead of touching.
		Match place = Regex.Match(Shown, @"Enemy\d at (\d+),(\d+)");
		return "touch " + place.Groups[1] + " " + place.Groups[2];
	}

	[Fact]
	public void MainMenuStartKeysAppLovinAndAsksChartboostForAnInterstitial () {
		// No Run has cleared the writer yet, so this is what Host.Start printed.
		string start = output.ToString();
		Assert.Contains("AppLovin: SDK key YOUR_APPLOVIN_SDK_KEY\nAppLovin: SDK initialised", start);
		Assert.Contains("Chartboost: interstitial at Default", start);
	}

	[Fact]
	public void PlayClicksAndOpensSceneSelection () {
		// The click is expected before the load because Engine.Frame loads the next scene only at
		// the end of the frame.
		Assert.Contains("sound click\nload SceneSelection", Run("tap Play"));
	}

	[Fact]
	public void MoreClicksAndOpensChartboostsMoreApps () {
		Assert.Contains("sound click\nChartboost: more apps at Default", Run("tap More"));
	}

	[Fact]
	public void RateClicksAndOpensTheDevelopersStorePage () {
		Assert.Contains("sound click\nopen https://play.google.com/store/apps/developer?id=Sample+Developer", Run("tap Rate"));
	}

	[Fact]
	public void CreditsOpensTheCreditsScene () {
		Run("tap Credits");
		// Build always adds Main Camera first, and its position times the screen size is 0,0, so
		// no "at" is printed for it.
		Assert.StartsWith("Credits | Main Camera | Back back", Shown);
	}

	[Fact]
	public void BackReturnsToTheMainMenuFromCreditsAndSceneSelection () {
		Assert.Contains("load MainMenu", Run("tap Credits", "tap Back"));
		Assert.Contains("load MainMenu", Run("tap Play", "tap Back"));
	}

	[Fact]
	public void SoundMutesEverySoundInEveryScene () {
		Run("tap Sound");
		Assert.Contains("Sound MUTE", Shown);
		// Contains is case sensitive, so the Sound button's name in the described line does not
		// count; only PlayOneShot's "sound …" lines would.
		Assert.DoesNotContain("sound", Run("tap Credits", "tap Back"));
		Assert.Contains("Sound MUTE", Shown);
		Run("tap Sound");
		Assert.Contains("Sound SPEAKER", Shown);
		Assert.Contains("sound click", Run("tap More"));
	}

	[Fact]
	public void PromotionOpensItsStorePageAndGivesWayToTheBanner () {
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.football&hl=en", Run("tap Ad"));
		// Describe skips inactive objects, so a hidden Ad is absent, and Admob, built hidden,
		// shows here only once it is made active.
		Assert.DoesNotContain("| Ad ad", Shown);
		Assert.Contains("| Admob admob", Shown);
	}

	[Fact]
	public void CrossHidesThePromotionAndShowsTheBanner () {
		Run("tap Cross");
		Assert.DoesNotContain("| Ad ad", Shown);
		Assert.Contains("| Admob admob", Shown);
	}

	[Fact]
	public void SwipesPickTheLevelThatPlayOpens () {
		// Each 400-pixel swipe is beyond the 80-pixel threshold: 0 to 1, 1 to 2, then back to 1,
		// which opens level2.
		Assert.Contains("load level2", Run("tap Play", "swipe 600 200", "swipe 600 200", "swipe 200 600", "tap Play"));
	}

	[Fact]
	public void SwipeStopsAtTheFirstPlaceAndATapDoesNotMoveIt () {
		// The first swipe is stopped at 0, and the touch moves 0 pixels, so one left swipe gives
		// 1.
		Assert.Contains("load level2", Run("tap Play", "swipe 200 600", "swipe 600 200", "touch 400 240", "tap Play"));
	}

	[Fact]
	public void TheFifthPlacePrintsLevel5AndLoadsNothing () {
		Run("tap Play");
		// Four swipes reach currentValue 4, and the fifth is stopped by the cap; the levels list
		// ends at level4.
		Assert.Contains("level5", Run(Enumerable.Repeat("swipe 600 200", 5).Append("tap Play").ToArray()));
		Assert.StartsWith("SceneSelection", Shown);
	}

	[Fact]
	public void TouchingAShownEnemyScoresAndTheGunFollows () {
		Run(Level1);
		Assert.Contains("sound shoot", Run(AtEnemy()));
		Assert.Contains("Gun gun at 224,336 | Score 100 | Bullets 14 | HighScore 100 | Kills 1 | Accuracy 100 | Shots 1", Shown);
	}

	[Fact]
	public void AMissScoresNothingAndLowersAccuracyInWholeNumbers () {
		Run(Level1);
		Run(AtEnemy(), AtEnemy(), "touch 700 50");
		// Two hits in three shots is 200 / 3, so 66 is the expected value, not 67; (700, 50) maps
		// to world (6.25, −3.96), far from any enemy box.
		Assert.Contains("Score 200 | Bullets 12 | HighScore 200 | Kills 2 | Accuracy 66 | Shots 3", Shown);
	}

	[Fact]
	public void TheShotThatEmptiesTheGunStartsAReloadThatBlocksFiring () {
		Run(Level1);
		Assert.Contains("sound reload", Run(Enumerable.Repeat("touch 700 50", 16).ToArray()));
		Assert.Contains("Shots 15", Shown);
		Run("wait 0.2", "touch 700 50");
		Assert.Contains("Bullets 14 |", Shown);
	}

	[Fact]
	public void AHighScoreStaysAfterReplayAndIsKeptApartPerLevel () {
		Run(Level1);
		Run(AtEnemy(), "tap Replay");
		Assert.Contains("Score 0 | Bullets 15 | HighScore 100", Shown);
		Run("tap Menu", "tap Play", "swipe 600 200", "tap Play");
		Assert.StartsWith("level2", Shown);
		Assert.Contains("HighScore 0", Shown);
	}

	[Fact]
	public void TheCursorFollowsATouchWithinItsHeightBounds () {
		Run(Level1);
		Run("touch 100 470");
		// The x follows the touch, while y is kept between 43 and 451.
		Assert.Contains("Cursor cursor at 100,451", Shown);
		Run("touch 300 5");
		Assert.Contains("Cursor cursor at 300,43", Shown);
	}

	[Fact]
	public void EnemyFireCostsHealthAndAHurtEnemyPlaysItsDeath () {
		Run(Level1);
		Assert.Contains("sound enemy_fire", Run("wait 2"));
		Assert.Contains("Health 95 |", Shown);
		// The 0.5 s wait outlasts the 0.3 s that EnemyAnimation counts before it sends the death
		// messages.
		Assert.Contains("sound death", Run(AtEnemy(), "wait 0.5"));
	}

	[Fact]
	public void AfterADeathOnlyTheNextEnemyOfThePatternAppearsAtItsPlace () {
		Run(Level1);
		// Enemy1 at world (5, 2) prints as 400 + 240, 240 + 96; Enemy3 at (3, −2) prints as 544,
		// 144.
		foreach (string next in new[] { "Enemy1 at 640,336", "Enemy3 at 544,144", "Enemy1 at 640,336" }) {
			Run(AtEnemy(), "wait 0.5");
			Assert.Contains(next, Shown);
			Assert.Single(Regex.Matches(Shown, @"Enemy\d"));
		}
	}

	[Fact]
	public void ThePatternStartsOverOnlyAfterItsLastEntry () {
		Run(Level1);
		for (int death = 1; death <= 40; death++)
			Run(AtEnemy(), "wait 0.5");
		Assert.Contains("Enemy3 at 544,144", Shown);
	}

	[Fact]
	public void TheTwentiethEnemyShotEndsTheGameAndFreezesTime () {
		Run(Level1);
		// Shots come every 2 s, so 39 s gives 19 of them: 100 − 19 × 5 = 5.
		Run("wait 39");
		Assert.Contains("Health 5 |", Shown);
		Assert.Contains("AppLovin: interstitial", Run("wait 2"));
		Assert.Contains("Main Camera | Score 0 | Bullets 15 | HighScore 0 | Kills 0 | Accuracy 0 | Shots 0 | GameOver game_over | Health 0 |", Shown);
		// With timeScale 0, Engine.Frame gives a deltaTime of 0, so the 2 s firing timer cannot
		// advance.
		Assert.DoesNotContain("enemy_fire", Run("wait 5"));
	}

	[Fact]
	public void MenuUnfreezesTimeAndReturnsToTheMainMenu () {
		Run(Level1);
		Run(UntilGameOver);
		Assert.Contains("load MainMenu", Run("tap Menu"));
		Run(Level1);
		// Engine.Load does not reset Time.timeScale; only Host.Start does, so enemy fire here
		// means the time scale was restored.
		Assert.Contains("enemy_fire", Run("wait 2"));
	}

	[Fact]
	public void ReplayReloadsTheLevelWithFullHealthNoScoreAndTimeRunning () {
		Run(Level1);
		Run(AtEnemy(), UntilGameOver);
		Assert.Contains("load level1", Run("tap Replay"));
		Run("wait 2");
		Assert.Contains("Health 95 |", Shown);
		Run(AtEnemy());
		Assert.Contains("Score 100 |", Shown);
	}

	[Fact]
	public void EscapeLeavesALevelForSceneSelectionAndQuitsFromTheMainMenu () {
		Run(Level1);
		Assert.Contains("load SceneSelection", Run("escape"));
		// Application.Quit prints "quit" and sets Engine.quit, which ends Main's read loop.
		Assert.Contains("quit", Run("tap Back", "escape"));
	}
}
