// The host's part that Unity would play: it builds a scene's objects as the scene file would, puts
// blank placeholders where the game's prefabs and sounds would be, feeds the player's input and
// prints what the screen shows.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program {

	public const float FRAME_TIME = 0.02f;
	static string scene;

	public static void Main(string[] args) {
		Start(args);
		string line;
		while (Application.loadedLevelName == null && (line = System.Console.ReadLine()) != null) {
			Run(line);
			System.Console.WriteLine(Screen());
		}
		if (Application.loadedLevelName != null) {
			System.Console.WriteLine("level: " + Application.loadedLevelName);
		}
	}

	/// <summary>
	/// "tutorial", "versus PLAYERS OPPONENTS STAGE" or "stage": builds that scene and shows its
	/// first frame; versus runs on until its level loads.
	/// </summary>
	public static void Start(params string[] args) {
		scene = args[0];
		if (scene == "tutorial") {
			Scenes.Tutorial();
		} else if (scene == "versus") {
			Scenes.Versus(args[1], args[2], args[3]);
		} else {
			Scenes.Stage();
		}
		do {
			Engine.Frame(FRAME_TIME);
		} while (scene == "versus" && Application.loadedLevelName == null);
		System.Console.WriteLine(Screen());
	}

	/// <summary>
	/// "[N] WORD...": N frames (1 when left out) with those buttons held; Left, Right, Up and Down
	/// move the axes, Next and Exit click the tutorial's buttons first.
	/// </summary>
	public static void Run(string line) {
		List<string> words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries).ToList();
		int frames;
		if (words.Count > 0 && int.TryParse(words[0], out frames)) {
			words.RemoveAt(0);
		} else {
			frames = 1;
		}
		TutorialSceneManager tutorial = Object.FindObjectsOfType<TutorialSceneManager>().FirstOrDefault();
		if (words.Contains("Next")) {
			tutorial.NextButtonPressed();
		}
		if (words.Contains("Exit")) {
			tutorial.ExitButtonPressed();
		}
		Input.Feed(words, Axis(words, "Left", "Right"), Axis(words, "Down", "Up"));
		for (int i = 0; i < frames && Application.loadedLevelName == null; i++) {
			Engine.Frame(FRAME_TIME);
		}
	}

	static float Axis(List<string> words, string negative, string positive) {
		return (words.Contains(positive) ? 1 : 0) - (words.Contains(negative) ? 1 : 0);
	}

	/// <summary>What the screen shows, in one line.</summary>
	public static string Screen() {
		if (scene == "tutorial") {
			Transform step = Children(GameObject.Find("Instructions").transform).First(s => s.gameObject.activeSelf);
			return "step: " + step.gameObject.name
				+ " | label: " + step.Find("Task").Find("Label").GetComponent<UILabel>().text
				+ " | complete label: " + (GameObject.Find("CompleteLabel") ? "shown" : "hidden")
				+ " | icon: " + GameObject.Find("CharacterIcon").GetComponent<UISprite>().spriteName;
		}
		if (scene == "versus") {
			return string.Join(" | ", new[] {"SelectedCharacters", "OpponentCharacters"}
				.SelectMany(side => Children(GameObject.Find(side).transform))
				.Select(sprite => sprite.gameObject.name + " at " + sprite.localPosition + " scale " + sprite.localScale));
		}
		return "time: " + Time.time.ToString("F2")
			+ " | battle started: " + GameObject.Find("BattleManager").GetComponent<BattleSceneManager>().HasBattleStarted()
			+ string.Concat(Object.FindObjectsOfType<PlayerController>().Select(fighter => " | " + fighter.gameObject.name
				+ ": health " + fighter.health + " ki " + fighter.ki.ToString("F0") + " at " + (Vector2) fighter.transform.position))
			+ " | arm at " + (Vector2) GameObject.Find("CoolerArm").transform.position
			+ " | clouds: " + GameObject.Find("Clouds").transform.childCount
			+ " | camera at " + (Vector2) GameObject.Find("MainCamera").transform.position;
	}

	static IEnumerable<Transform> Children(Transform parent) {
		return Enumerable.Range(0, parent.childCount).Select(parent.GetChild);
	}
}
