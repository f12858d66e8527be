/*
 * Runs the console program end to end through Program.Start and Program.Run, and reads the results
 * back from Program.Screen, the console output and the scene's objects. It covers the tutorial's
 * steps, skipping and exiting; the versus screen's placement of both teams; and, on the stage, the
 * drifting clouds, the moving arm and a computer opponent. A Run line holds a count, optionally
 * followed by a command, as in "50 Right". Start rebuilds the scene, so each test begins from a
 * fresh one.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests {

	/// <summary>
	/// Tutorial steps in the order the screen shows them, ending with Complete.
	/// </summary>
	static string[] steps = {"Introduction", "Move", "Attack", "Energy Attack", "Charge", "Block", "Special Attack", "Launch Attack", "Teleport Attack", "Strong Energy Attack", "Rush Attack", "Quick Special Attack", "Counter Attack", "Change Target", "Transform", "Complete"};

	static string Shown(string part) {
		// The screen is a " | "-separated list of "name: value" parts. For "step: Move | icon:
		// GokuSS", Shown("step") gives "Move". First throws if the part is absent.
		return Program.Screen().Split(" | ").First(p => p.StartsWith(part + ": ")).Substring(part.Length + 2);
	}

	[Fact]
	public void TheReadmeInputGoesThroughEveryTutorialStep() {
		Program.Start("tutorial");
		List<string> shown = new List<string>();
		// Feeds tutorial.txt up to, but not including, its Exit line. A step is recorded only when
		// it differs from the last one, so a step held over many lines appears once.
		foreach (string line in File.ReadAllLines("tutorial.txt").TakeWhile(line => line != "Exit")) {
			Program.Run(line);
			if (shown.LastOrDefault() != Shown("step")) {
				shown.Add(Shown("step"));
			}
		}
		Assert.Equal(steps, shown);
		Assert.Equal("GokuSS", Shown("icon"));
		Assert.Equal(0, GameObject.Find("GokuNormal").GetComponent<Animator>().speed);
		// Next is ignored on the last step, and Exit still leaves.
		Program.Run("Next");
		Program.Run("250");
		Assert.Equal("Complete", Shown("step"));
		Program.Run("Exit");
		Program.Run("150");
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void NextSkipsTheStepAndExitFadesToHome() {
		Program.Start("tutorial");
		// Output is captured only after Start, so only the two clicks from Next and Exit are
		// counted.
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		Program.Run("Next");
		Program.Run("110");
		Assert.Equal("Move", Shown("step"));
		// The fade back from the step's change runs first.
		Program.Run("Exit");
		Program.Run("150");
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.Equal(new[] {"sound: selectModeButtonClick", "sound: selectModeButtonClick"}, output.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries));
	}

	[Theory]
	[InlineData("Krillin", new float[] {175})]
	[InlineData("Krillin,Yamcha", new float[] {87.5f, 262.5f})]
	[InlineData("Krillin,Yamcha,Tien", new float[] {0, 175, 350})]
	[InlineData("Krillin,Yamcha,Tien,Chiaotzu", new float[] {0, 125, 250, 375})]
	public void VersusPlacesBothTeamsThenLoadsTheStage(string team, float[] xs) {
		// The opponents' team is the same list with Krillin replaced by CoolerCore. Players stand
		// at -x and opponents at +x. The first opponent is scaled 750 and the rest 400, each
		// mirrored by a negative x scale. With two fighters, they stand at ±87.5 and ±262.5, which
		// are 175 apart.
		Program.Start("versus", team, team.Replace("Krillin", "CoolerCore"), "Namek");
		Transform players = GameObject.Find("SelectedCharacters").transform;
		Transform opponents = GameObject.Find("OpponentCharacters").transform;
		for (int i = 0; i < xs.Length; i++) {
			Assert.Equal(new Vector3(-xs[i], 0, 0), players.GetChild(i).localPosition);
			Assert.Equal(new Vector3(400, 400, 400), players.GetChild(i).localScale);
			Assert.Equal(new Vector3(xs[i], 0, 0), opponents.GetChild(i).localPosition);
			float scale = i == 0 ? 750 : 400;
			Assert.Equal(new Vector3(-scale, scale, scale), opponents.GetChild(i).localScale);
		}
		Assert.Equal(xs.Length, opponents.childCount);
		Assert.Equal("Namek", Application.loadedLevelName);
	}

	static List<float> CloudsX() {
		Transform clouds = GameObject.Find("Clouds").transform;
		// Positions are sorted, so the comparisons do not depend on the order of the children.
		return Enumerable.Range(0, clouds.childCount).Select(i => clouds.GetChild(i).position.x).OrderBy(x => x).ToList();
	}

	[Fact]
	public void CloudsAreSeededThenDriftRightAndLeavePastTheStageLimit() {
		Program.Start("stage");
		// One cloud at -50, plus 15 at -50 + 7i, from -50 to 48: 16 in all, two of them at -50.
		List<float> seeded = new[] {-50f}.Concat(Enumerable.Range(0, 15).Select(i => -50f + 7 * i)).ToList();
		Assert.Equal(seeded, CloudsX());
		Program.Run("50");
		// The first move waits for an Update to set the speed.
		Assert.Equal(seeded.Select(x => x + 9.8f), CloudsX(), (a, b) => System.Math.Abs(a - b) < 0.01f);
		Program.Run("100");
		// At 3 s one more comes at -50, and those from 41 and 48 have passed 70.
		Assert.Equal(15, CloudsX().Count);
		Assert.Equal(-50, CloudsX().First());
		Assert.True(CloudsX().Last() < 70.2f);
	}

	[Fact]
	public void TheArmWaitsForTheBattleThenSlidesRisesAndSinksShakingTheCamera() {
		Program.Start("stage");
		Transform arm = GameObject.Find("CoolerArm").transform;
		Collider2D collider = arm.GetChild(0).GetComponent<Collider2D>();
		Program.Run("145");
		// After 145, the arm still rests at its start with its collider on, waiting for the
		// battle.
		Assert.Equal(new Vector3(0, -25, 0), arm.position);
		Assert.True(collider.enabled);

		float minX = 0, maxX = 0, maxY = -25, yAfterRising = 0;
		int toggles = 0;
		bool shaken = false;
		// Over 450 single-frame runs, this tracks the arm's x range, its peak y, its lowest y once
		// it has passed 12, any camera move off y -2, and how often the collider switches.
		// yAfterRising stays 0 until the peak passes 12.
		for (int i = 0; i < 450; i++) {
			bool enabled = collider.enabled;
			Program.Run("");
			toggles += enabled != collider.enabled ? 1 : 0;
			minX = System.Math.Min(minX, arm.position.x);
			maxX = System.Math.Max(maxX, arm.position.x);
			maxY = System.Math.Max(maxY, arm.position.y);
			yAfterRising = maxY > 12 ? System.Math.Min(yAfterRising, arm.position.y) : 0;
			shaken |= GameObject.Find("MainCamera").transform.position.y != -2;
		}
		// The arm slides left to between -27.75 and -27.5, comes back near 0, rises above 12, then
		// sinks below its start of -25.
		Assert.InRange(minX, -27.75f, -27.5f);
		Assert.InRange(maxX, 0, 0.25f);
		Assert.True(maxY > 12);
		Assert.True(yAfterRising < -25);
		Assert.True(shaken);
		Assert.InRange(toggles, 80, 92);
	}

	[Fact]
	public void TheComputerOpponentClosesInAndLandsHitsWhileThePlayerFightsBack() {
		Program.Start("stage");
		PlayerController player = GameObject.Find("GokuNormal").GetComponent<PlayerController>();
		PlayerController computer = GameObject.Find("CoolerCore").GetComponent<PlayerController>();
		Program.Run("145");
		// After 145, the computer stands at (6, -2). The player then moves right and waits, and
		// the computer must have closed to within 1.5 and landed hits.
		Assert.Equal(new Vector3(6, -2, 0), computer.transform.position);
		Program.Run("50 Right");
		Program.Run("200");
		Assert.True(Vector2.Distance(player.transform.position, computer.transform.position) < 1.5f);
		Assert.True(computer.GetAttackCount() > 0);
		Assert.True(player.health < 1000);
		// The player attacks back, and the computer's health falls below 3000.
		Program.Run("20 Attack");
		Assert.True(player.GetAttackCount() > 0);
		Assert.True(computer.health < 3000);
	}
}
