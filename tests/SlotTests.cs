/*
 * Plays the example the way its host does, through Program.Open and Program.Click, and checks the
 * printed screen, the GameMaster statics, PlayerPrefs and the captured console output. The screen
 * begins with credits in seven digits, the bet in two and the payout in four, followed by the
 * buttons. Start and Restart put the prefs file, the statics and the random seed back to a known
 * state before each run. Parallel runs are turned off because every test shares Engine's static
 * scene, GameMaster's statics, Console and playerprefs.txt.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's levels through clicks, as a user of the example would.</summary>
public class SlotTests {
	/// <summary>
	/// Index plus one is the symbol number that GameMaster scores: 1 is cherry and 6 is seven. Each
	/// name is a bool field on a pay bar.
	/// </summary>
	static readonly string[] _symbols = { "_cherry", "_pear", "_orange", "_bar", "_banana", "_seven" };

	/// <summary>A new run of the program with these saved credits and bet (none for 0 credits).</summary>
	static string Start(int credits = 0, int bet = 0, int level = 0) {
		// With no file, every key reads 0, and the first test shows the game then starting at 20
		// credits and bet 01.
		File.Delete("playerprefs.txt");
		if (credits > 0) {
			PlayerPrefs.SetInt("credits", credits);
			PlayerPrefs.SetInt("bet", bet);
		}
		return Restart(level);
	}

	/// <summary>A new run that keeps the prefs file; the scripts' statics are as when the program loads.</summary>
	static string Restart(int level = 0) {
		// Static fields outlive a reopened level, so they are reset by hand here, and seed 1 makes
		// the spins repeatable.
		GameMaster.gameState = SlotState.hasStopped;
		GameMaster.payOut = 0;
		UnityEngine.Random.seed = 1;
		return Program.Open(level);
	}

	/// <summary>
	/// Sounds reach the console as "sound: name" lines, so the console is swapped for a writer and
	/// put back in finally, even if play throws.
	/// </summary>
	static string Heard(Action play) {
		var was = Console.Out;
		var heard = new StringWriter();
		Console.SetOut(heard);
		try {
			play();
		} finally {
			Console.SetOut(was);
		}
		return heard.ToString();
	}

	static string Bet(string button) {
		// Token 1 of the screen is the two-digit bet.
		return Program.Click(button).Split(' ')[1];
	}

	/// <summary>Scores these pay-bar symbols through GameMaster and returns the sounds played.</summary>
	static string Score(int bar1, int bar2, int bar3, int bet) {
		// Sets the pay-bar scores straight on GameMaster's statics, bypassing the reels.
		GameMaster.payOut = 0;
		GameMaster.bet = bet;
		GameMaster.bar1Score = bar1;
		GameMaster.bar2Score = bar2;
		GameMaster.bar3Score = bar3;
		return Heard(GameMaster.GM.CheckForScore);
	}

	static bool Flag(MonoBehaviour bar, string field) {
		// Reads a public bool field by reflection; a misspelt name makes GetField return null and
		// the call throw.
		return (bool)bar.GetType().GetField(field).GetValue(bar);
	}

	[Fact]
	public void StartShowsSavedCreditsAndBet() {
		Assert.Equal("0000020 01 0000 [Close] [Spin] [BetMax] [BetOne] [PayTable] [Reset]", Start());
		Assert.StartsWith("0000057 02 0000 ", Start(57, 2));
	}

	[Fact]
	public void BetOneCyclesAndBetMaxSetsThreeUpToTheCredits() {
		Start();
		// BetOne cycles 1, 2, 3 and back to 1; BetMax gives 3, but with only 2 credits it gives 2.
		Assert.Equal(new[] { "02", "03", "01", "03" }, new[] { Bet("BetOne"), Bet("BetOne"), Bet("BetOne"), Bet("BetMax") });
		Start(2, 1);
		Assert.Equal(new[] { "02", "01", "02" }, new[] { Bet("BetOne"), Bet("BetOne"), Bet("BetMax") });
	}

	[Fact]
	public void PayTableTogglesItsTexture() {
		Start();
		Assert.EndsWith("[Reset] <payTable>", Program.Click("PayTable"));
		Assert.EndsWith("[Reset]", Program.Click("PayTable"));
	}

	[Fact]
	public void CloseEndsTheLoopAndBackOpensTheMachine() {
		Start();
		Console.SetIn(new StringReader("Close\nBetOne\n"));
		// Main stops reading once Close quits, so BetOne is never clicked: only the opening screen
		// and Close's screen are printed.
		var printed = Heard(() => Program.Main(new string[0])).Split('\n', StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(2, printed.Length);
		Assert.Equal("[BACK]", Start(level: 1));
		Assert.StartsWith("0000020 01 0000 ", Program.Click("BACK"));
	}

	[Fact]
	public void SpinStopsOnSymbolsAndPaysTheTableIntoCredits() {
		Start();
		// The bet leaves the credits at once, so 20 becomes 19 after 0.1 s.
		Assert.StartsWith("0000019 01 0000 ", Program.Click("Spin", 0.1f));
		string screen = null;
		var heard = Heard(() => screen = Program.Click(null));
		Assert.All(GameObject.FindGameObjectsWithTag("Spinner"), s => Assert.Equal(SlotState.isStopped, s.GetComponent<Spinner>().gameState));
		var bars = GameObject.FindGameObjectsWithTag("PayBar").Select(b => b.GetComponent<MonoBehaviour>()).ToArray();
		Assert.All(bars, b => Assert.True(Flag(b, "_onPayItem")));
		var symbols = bars.Select(b => 1 + Array.FindIndex(_symbols, f => Flag(b, f))).ToArray();
		// Three alike pay by that symbol's table entry; otherwise the count of cherries picks the
		// payout. For example, cherry, cherry, pear has two cherries and pays 5.
		int payOut = symbols.Distinct().Count() == 1
			? new[] { 0, 10, 15, 15, 30, 15, 1200 }[symbols[0]]
			: new[] { 0, 1, 5 }[symbols.Count(s => s == 1)];
		Assert.Equal(payOut, GameMaster.payOut);
		Assert.Equal(19 + payOut, GameMaster.credits);
		Assert.StartsWith((19 + payOut).ToString("0000000") + " 01 " + payOut.ToString("0000") + " ", screen);
		Assert.Equal(3, heard.Split('\n').Count(l => l == "sound: stopSound"));
		Assert.Single(heard.Split('\n'), l => l.EndsWith("Collider"));

		Program.Click("Spin", 0.1f);
		Assert.Equal(SlotState.isSpinning, GameMaster.gameState);
		Program.Click(null);
	}

	[Fact]
	public void CheckForScorePaysByTheTableTimesTheBet() {
		Start();
		// Each row is bar1, bar2, bar3, bet and the expected payout: (4, 4, 4, 3) pays 30 × 3 =
		// 90, and a bet of 0 still pays 10 for three cherries.
		var table = new[] {
			(6, 6, 6, 1, 1200), (5, 5, 5, 1, 15), (4, 4, 4, 1, 30), (3, 3, 3, 1, 15), (2, 2, 2, 1, 15), (1, 1, 1, 1, 10),
			(1, 2, 3, 1, 1), (2, 1, 3, 1, 1), (2, 3, 1, 1, 1), (1, 1, 2, 1, 5), (1, 2, 1, 1, 5), (2, 1, 1, 1, 5),
			(2, 3, 4, 1, 0), (4, 4, 4, 3, 90), (1, 1, 1, 0, 10) };
		foreach (var (bar1, bar2, bar3, bet, pays) in table) {
			Score(bar1, bar2, bar3, bet);
			Assert.Equal((bar1, bar2, bar3, bet, pays), (bar1, bar2, bar3, bet, GameMaster.payOut));
		}
		Assert.Contains("sound: soundWin\n", Score(1, 1, 2, 2));
		Assert.DoesNotContain("sound: soundWin\n", Score(1, 1, 2, 1));
		var bigWin = Score(6, 6, 6, 1);
		Assert.Contains("sound: soundBigWin\n", bigWin);
		Assert.DoesNotContain("sound: soundWin\n", bigWin);
	}

	[Fact]
	public void PayoutCounterEndsExactlyAtThePayout() {
		Start();
		Score(4, 4, 4, 1);
		// The counter runs up: after 0.5 s it shows 4 of the 30 and credits at 24, and it ends at
		// exactly 50 = 20 + 30.
		Assert.StartsWith("0000024 01 0004 ", Program.Click(null, 0.5f));
		Assert.StartsWith("0000050 01 0030 ", Program.Click(null));
		Start();
		Score(6, 6, 6, 1);
		Assert.StartsWith("0001220 01 1200 ", Program.Click(null));
	}

	[Fact]
	public void AWinsCoinBoxFallsAndIsDestroyedBelowTwoWithItsCoins() {
		Start();
		Score(1, 2, 3, 1);
		var box = Engine.objects.Single(o => o.name == "coinBox");
		Assert.Equal(3, Engine.objects.Count(o => o.name == "coin"));
		Program.Click(null, 3.9f);
		// After 3.9 s the box has fallen to a world y between -2 and -1.8; 0.2 s later it and its
		// three child coins have left the scene.
		Assert.InRange(box.transform.position.y, -2f, -1.8f);
		Assert.Contains(box, Engine.objects);
		Program.Click(null, 0.2f);
		Assert.DoesNotContain(Engine.objects, o => o.name == "coinBox" || o.name == "coin");
	}

	[Fact]
	public void ResetRefillsTwentyAtBetOneOnlyWhenCreditsRunOut() {
		Start(1, 1);
		Assert.StartsWith("0000001 01 ", Program.Click("Reset"));
		// Spins until the credits are gone, capped at 20 spins so the loop always ends.
		for (int spins = 0; GameMaster.credits > 0 && spins < 20; spins++) Program.Click("Spin");
		Assert.StartsWith("0000000 00 ", Program.Click(null, 0.02f));
		Assert.StartsWith("0000020 01 ", Program.Click("Reset"));
	}

	[Fact]
	public void ANewStartShowsWhatTheLastSpinSaved() {
		Start(57, 2);
		Program.Click("Spin");
		// The spin saves the credits with the bet already taken off, 57 − 2 = 55, and a fresh run
		// shows them.
		Assert.Equal((55, 2), (PlayerPrefs.GetInt("credits"), PlayerPrefs.GetInt("bet")));
		Assert.StartsWith("0000055 02 0000 ", Restart());
	}
}
