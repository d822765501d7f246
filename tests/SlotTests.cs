using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's levels through clicks, as a user of the example would.</summary>
public class SlotTests {
	static readonly string[] _symbols = { "_cherry", "_pear", "_orange", "_bar", "_banana", "_seven" };

	/// <summary>A new run of the program with these saved credits and bet (none for 0 credits).</summary>
	static string Start(int credits = 0, int bet = 0, int level = 0) {
		File.Delete("playerprefs.txt");
		if (credits > 0) {
			PlayerPrefs.SetInt("credits", credits);
			PlayerPrefs.SetInt("bet", bet);
		}
		return Restart(level);
	}

	/// <summary>A new run that keeps the prefs file; the scripts' statics are as when the program loads.</summary>
	static string Restart(int level = 0) {
		GameMaster.gameState = SlotState.hasStopped;
		GameMaster.payOut = 0;
		UnityEngine.Random.seed = 1;
		return Program.Open(level);
	}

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
		return Program.Click(button).Split(' ')[1];
	}

	[Fact]
	public void StartShowsSavedCreditsAndBet() {
		Assert.Equal("0000020 01 0000 [Close] [Spin] [BetMax] [BetOne] [PayTable] [Reset]", Start());
		Assert.StartsWith("0000057 02 0000 ", Start(57, 2));
	}

	[Fact]
	public void BetOneCyclesAndBetMaxSetsThreeUpToTheCredits() {
		Start();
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
		var printed = Heard(() => Program.Main(new string[0])).Split('\n', StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(2, printed.Length);
		Assert.Equal("[BACK]", Start(level: 1));
		Assert.StartsWith("0000020 01 0000 ", Program.Click("BACK"));
	}
}
