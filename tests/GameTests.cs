/*
 * Runs Program.Main end to end by feeding it scripted text commands through Console input and
 * capturing everything it prints. The tests then check screens, sounds, ads and the saved
 * preferences file. Each test gets its own temporary prefs path, handed to the game through the
 * PLAYERPREFS environment variable. Saved state therefore carries from one Play call to the next
 * within a test, but not across tests. Tests run one at a time because Console and environment
 * variables are process-wide.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests : IDisposable
{
	readonly string prefs = Path.GetTempFileName();

	public GameTests()
	{
		// GetTempFileName creates an empty file; deleting it keeps only the path, so the game
		// starts with no saved preferences, as on a first run.
		File.Delete(prefs);
		// xUnit builds a new instance per test, so every test points the game at its own fresh
		// path.
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
	}

	public void Dispose() { File.Delete(prefs); }

	/// <summary>Runs the start with these commands; returns what it printed, split into what came
	/// before the first look and each look's screen with what followed it.</summary>
	static string[] Play(params string[] commands)
	{
		// Kept so the finally block restores the real output even if Main throws; otherwise later
		// output would go into a dead StringWriter.
		TextWriter output = Console.Out;
		StringWriter screen = new StringWriter();
		Console.SetIn(new StringReader(string.Join("\n", commands)));
		Console.SetOut(screen);
		try { Program.Main(); }
		finally { Console.SetOut(output); }
		// Example: output "banner shown\nscene MainMenu..." gives s[0] = "banner shown\n" and s[1]
		// = "MainMenu...". Anything printed by commands after a look stays in that look's entry.
		return screen.ToString().Split("scene ");
	}

	/// <summary>The number that follows this start of a line on a screen.</summary>
	static float Number(string screen, string start)
	{
		// First throws when no line matches, which fails the test.
		string line = screen.Split('\n').First(l => l.StartsWith(start));
		// Keeps the text after the prefix up to the first comma, so "enemy Soldier1 at 15.0,
		// spark" with prefix "enemy Soldier1 at " gives 15.
		return float.Parse(line.Substring(start.Length).Split(',')[0]);
	}

	[Fact]
	public void FirstRunHasSoundAndMusicOnLevelOneAndNoBestScore()
	{
		// s[1] is the main menu screen and s[2] is level selection.
		string[] s = Play("look", "click Play", "look");
		Assert.Contains("toggle Music on\ntoggle Sound on", s[1]);
		Assert.Contains("sound MainMenu Music playing MenuMusic", s[1]);
		Assert.Contains("text Best Score: 0", s[1]);
		Assert.Contains("button 1\nbutton 2 (locked)", s[2]);
		Assert.Contains("button 8 (locked)", s[2]);
	}

	[Fact]
	public void MainMenuOpensLevelsAndStorePagesAndEscapeGoesBackThenQuits()
	{
		// The store-page opens happen before the first look, so they land in s[0]. The second
		// Escape quits from the main menu, so the last look adds no entry and only three remain.
		string[] s = Play("click Rate", "click More", "click Play", "look", "key Escape", "look", "key Escape", "look");
		Assert.Contains("open https://play.google.com/store/apps/details?id=", s[0]);
		Assert.Contains("open https://play.google.com/store/apps/developer?id=", s[0]);
		Assert.StartsWith("LevelSelection", s[1]);
		Assert.StartsWith("MainMenu", s[2]);
		Assert.Equal(3, s.Length);
	}

	[Fact]
	public void TogglesAreKeptAndMusicAndClickFollowThem()
	{
		string[] s = Play("toggle sound", "toggle music", "look");
		Assert.Contains("toggle Music off\ntoggle Sound off", s[1]);
		Assert.DoesNotContain("sound ", s[1]);
		// A second run reads the prefs saved by the first, so both toggles start off; switching
		// them back on plays a click and the music.
		s = Play("look", "toggle sound", "toggle music", "look");
		Assert.Contains("toggle Music off\ntoggle Sound off", s[1]);
		Assert.DoesNotContain("playing MenuMusic", s[1]);
		Assert.Contains("sound MainMenu played Click x1", s[2]);
		Assert.Contains("sound MainMenu Music playing MenuMusic", s[2]);
		// A third run confirms the switched-on state was saved.
		Assert.Contains("toggle Music on\ntoggle Sound on", Play("look")[1]);
	}

	[Fact]
	public void LevelSelectionUnlocksByLevelCompleteAndStartsThePickedLevel()
	{
		Assert.Contains("2 is locked", Play("click Play", "click 2")[0]);
		File.WriteAllText(prefs, "Level Complete=6\n");
		string[] s = Play("click Play", "look", "click 6", "click 2", "fire down", "look");
		Assert.Contains("button 5\nbutton 6 (locked)", s[1]);
		// click 6 follows the look, so its refusal is the last non-empty line of s[1].
		Assert.StartsWith("6 is locked", s[1].Split('\n').Last(l => l != ""));
		Assert.StartsWith("GamePlay", s[2]);
		Assert.Equal(5, Number(s[2], "text Total Enemies: "));
		Assert.Contains("enemy Soldier5", s[2]);
		Assert.Contains("sound Gun playing GunShot", s[2]);
		// Level 5 brings two pirates and a rocket gun instead of the plain gun.
		s = Play("click Play", "click 5", "fire down", "look");
		Assert.Equal(2, Number(s[1], "text Total Enemies: "));
		Assert.Contains("sound RocketGun playing RocketGunShot", s[1]);
		Assert.DoesNotContain("sound Gun ", s[1]);
		Assert.Contains("enemy Pirate2 at ", s[1]);
	}

	[Fact]
	public void SoldiersInRangeFireAndDrainHealthUntilGameOver()
	{
		string[] s = Play("click Play", "click 1", "wait 1", "look", "wait 25", "look", "wait 10", "look",
			"click Retry", "look", "wait 34", "click Menu", "look");
		Assert.Contains("animation Soldier1 Fire_standing\nenemy Soldier1 at 15.0, spark", s[1]);
		Assert.Contains("sound Soldier1 played Gunshot", s[1]);
		Assert.Matches("animation Soldier4 (Combat_mode|IDLE|LookingAround_Squat|Pointing_standing)\nenemy Soldier4 at 45.0\n", s[1]);
		Assert.InRange(Number(s[1], "text Health: "), 96, 97.5f);
		Assert.DoesNotContain("text Health:", s[2]);
		Assert.InRange(Number(s[2], "text Low Health: "), 20, 25);
		Assert.StartsWith("GamePlay, time scale 0\nbutton Retry\nbutton Menu\n", s[3]);
		Assert.DoesNotContain("button Pause", s[3]);
		// The game-over ad comes during "wait 10", which follows the look that made s[2], so it
		// ends s[2].
		Assert.EndsWith("Unity ad shown\n", s[2]);
		Assert.InRange(Number(s[4], "text Health: "), 99.9f, 100);
		Assert.StartsWith("MainMenu", s[5]);
	}

	[Fact]
	public void AimedFireKillsScoresAndCompletesTheLevel()
	{
		// The last kill happens at "fire up". s[4], after 1.9 seconds, still shows play, while
		// s[5], after 2.1, shows the completion menu.
		string[] s = Play("click Play", "click 1", "fire down", "look", "aim Soldier1", "look", "wait 3", "look",
			"aim Soldier2", "aim Soldier3", "aim Soldier4", "fire up", "wait 1.9", "look", "wait 0.2", "look", "click Next", "look");
		Assert.Equal(0, Number(s[1], "text Enemies Killed: "));
		Assert.Equal(1, Number(s[2], "text Enemies Killed: "));
		Assert.Equal(10, Number(s[2], "text Score: "));
		Assert.DoesNotContain("enemy Soldier1", s[2]);
		Assert.Matches("animation Dead Body (Daying_lying|Daying_on_back|Daying_on_belt|Daying_squat|Die_knocked_backward|Die_knocked_forward)\n", s[2]);
		Assert.DoesNotContain("Dead Body", s[3]);
		Assert.Equal(4, Number(s[4], "text Enemies Killed: "));
		Assert.DoesNotContain("sound Gun ", s[4]);
		Assert.StartsWith("GamePlay, time scale 0\nbutton Next\nbutton Retry\nbutton Menu\n", s[5]);
		Assert.EndsWith("Unity ad shown\n", s[4]);
		// Finishing level 1 saves these values alongside the best score.
		Assert.Contains("Level Number=2\nLevel Complete=3\n", File.ReadAllText(prefs));
		Assert.Contains("Best Score=40", File.ReadAllText(prefs));
		Assert.Equal(5, Number(s[6], "text Total Enemies: "));
		File.WriteAllText(prefs, "Level Complete=9\n");
		s = Play("click Play", "click 8", "wait 10", "fire down", "aim Pirate1", "aim Pirate2", "aim Pirate3", "aim Pirate4",
			"aim Pirate5", "wait 2.1", "click Next", "look");
		Assert.Equal(4, Number(s[1], "text Total Enemies: "));
		Assert.Contains("enemy Soldier4", s[1]);
	}

	[Fact]
	public void CrosshairIsDrawnInPlayOnlyWithNoMenuUp()
	{
		string[] s = Play("click Play", "click 1", "look", "click Pause", "look", "click Resume", "fire down",
			"aim Soldier1", "aim Soldier2", "aim Soldier3", "aim Soldier4", "wait 3", "look", "click Retry", "wait 40", "look");
		Assert.Contains("crosshair drawn", s[1]);
		Assert.Contains("button Resume", s[2]);
		Assert.Contains("button Next", s[3]);
		Assert.Contains("GamePlay, time scale 0\nbutton Retry\nbutton Menu", s[4]);
		// Skips s[0] and the play screen s[1], leaving the pause, completion and game-over
		// screens.
		Assert.All(s.Skip(2), screen => Assert.DoesNotContain("crosshair drawn", screen));
	}

	[Fact]
	public void PirateBoatsCloseInAndStopAtTwenty()
	{
		File.WriteAllText(prefs, "Level Complete=6\n");
		string[] s = Play("click Play", "click 5", "wait 10", "look", "wait 20", "look");
		// After 10 seconds the boat is still closing. After 30 seconds both boats sit at about 20.
		Assert.InRange(Number(s[1], "enemy Pirate1 at "), 21, 149);
		Assert.InRange(Number(s[2], "enemy Pirate1 at "), 19.8f, 20);
		Assert.InRange(Number(s[2], "enemy Pirate2 at "), 19.8f, 20);
	}

	[Fact]
	public void PauseShowsTheInterstitialStopsTimeAndResumesRetriesOrLeaves()
	{
		string[] s = Play("click Play", "click 1", "wait 1", "click Pause", "look", "wait 5", "look",
			"click Resume", "look", "click Pause", "click Retry", "look", "click Pause", "click Menu", "look");
		Assert.EndsWith("interstitial shown\n", s[0]);
		Assert.StartsWith("GamePlay, time scale 0", s[1]);
		Assert.Contains("button Resume\nbutton Retry\nbutton Menu\n", s[1]);
		Assert.DoesNotContain("Player Ship", s[1]);
		// Time scale 0 while paused, so five seconds of waiting costs no health.
		Assert.Equal(Number(s[1], "text Health: "), Number(s[2], "text Health: "));
		Assert.StartsWith("GamePlay, time scale 1\nsound Player Ship playing ShipEngine", s[3]);
		Assert.Contains("button Pause", s[3]);
		Assert.DoesNotContain("interstitial shown", s[3]);
		Assert.InRange(Number(s[4], "text Health: "), 99.9f, 100);
		// This interstitial comes from the second Pause, which follows the look for s[4].
		Assert.EndsWith("interstitial shown\n", s[4]);
		Assert.StartsWith("MainMenu", s[5]);
	}

	[Fact]
	public void UnityAdOnEachLevelSelectionAndTheBannerThere()
	{
		string[] s = Play("click Play", "key Escape", "click Play", "look");
		// With only one look at the end, everything before it is in s[0]: a banner and an ad for
		// each arrival at level selection.
		Assert.Equal("banner shown\nUnity ad shown\nbanner shown\nUnity ad shown\n", s[0]);
	}
}
