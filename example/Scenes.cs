// The host's part that Unity would play: each scene's objects, as its scene file would hold them,
// with blank placeholders for the game's prefabs, sprites and sounds.
using System.Linq;
using UnityEngine;

public static class Scenes {

	public static void Tutorial() {
		// Clearing first drops the last scene's objects, assets, routines, time, input and loaded
		// level, so each builder starts from nothing.
		Engine.Clear();
		// Program.Run finds the TutorialSceneManager on this object through FindObjectsOfType to
		// click Next and Exit.
		GameObject logic = Make("Logic", null);
		logic.AddComponent<Greyman.OffScreenIndicator>();
		logic.AddComponent<TutorialSceneManager>();
		MainCamera();
		Fighter("GohanKid", new Vector3(-6, -2, 0), null, true);
		Fighter("Piccolo1", new Vector3(3, -2, 0), null, false);
		Transform clones = Make("Clones", null).transform;
		// The clones and Goku below are built inactive, so only GohanKid and Piccolo1 start in
		// play.
		Fighter("Saibaman", new Vector3(7, -2, 0), clones, false).SetActive(false);
		Fighter("SaibamanBio", new Vector3(9, -2, 0), clones, false).SetActive(false);
		GameObject goku = Fighter("GokuNormal", new Vector3(-6, -2, 0), Make("TransformCharacter", null).transform, false);
		// A non-empty nextTransformation is what lets PlayerController play Transform when the
		// transform button is pressed.
		goku.GetComponent<PlayerController>().nextTransformation = "GokuSS";
		goku.SetActive(false);
		Transform ui = Make("UI Root", null).transform;
		Transform buttons = Make("Buttons", ui).transform;
		// InputManager.ShowButton looks these names up under UI Root/Buttons; the whole group
		// starts hidden.
		foreach (string button in new[] {"Arcade-8-way-Joystick", "Attack", "Energy", "Charge", "Guard", "Special", "Target"}) {
			Make(button, buttons);
		}
		buttons.gameObject.SetActive(false);
		Transform instructions = Make("Instructions", ui).transform;
		foreach (string step in new[] {"Introduction", "Move", "Attack", "Energy Attack", "Charge", "Block", "Special Attack", "Launch Attack", "Teleport Attack", "Strong Energy Attack", "Rush Attack", "Quick Special Attack", "Counter Attack", "Change Target", "Transform", "Complete"}) {
			GameObject instruction = Make(step, instructions);
			// Program.Screen reads the first active step's Task/Label text, so every step needs
			// that exact path.
			Make("Label", Make("Task", instruction.transform).transform).AddComponent<UILabel>().text = "";
			instruction.SetActive(false);
		}
		// Screen calls it shown only when GameObject.Find returns it, so it starts inactive.
		Make("CompleteLabel", ui).SetActive(false);
		Make("CharacterIcon", ui).AddComponent<UISprite>().spriteName = "GohanKid";
		Singletons();
		// Adding a GameObject to Resources takes it out of the scene, so these stand as prefabs
		// loaded by path.
		Resources.Add("UI/CanvasBars", new GameObject("CanvasBars"));
		Resources.Add("Battle/ObjectPoolerManager", new GameObject("ObjectPoolerManager"));
		// Registered under Audio/ so AudioManager.PlayAudio("enemyDown") finds the clip.
		Sound("enemyDown");
		Sound("selectModeButtonClick");
	}

	/// <summary>PLAYERS and OPPONENTS are character names joined by commas.</summary>
	public static void Versus(string players, string opponents, string stage) {
		Engine.Clear();
		// With "GokuNormal,Piccolo1" as players the split gives two CharacterProperties in that
		// order; an empty string gives one with an empty name.
		SceneController.level = new Level {
			playerCharacters = players.Split(',').Select(n => new CharacterProperties { name = n }).ToList(),
			enemyCharacters = opponents.Split(',').Select(n => new CharacterProperties { name = n }).ToList(),
			stage = stage
		};
		Make("SelectedCharacters", null);
		Make("OpponentCharacters", null);
		Make("VersusManager", null).AddComponent<VersusSceneManager>();
		Singletons();
		// A name on both sides maps to the same path, so Resources.Add keeps one entry for it.
		foreach (string character in (players + "," + opponents).Split(',')) {
			Resources.Add("Characters Sprites/" + character, new GameObject(character));
		}
		Sound("versus");
	}

	public static void Stage() {
		Engine.Clear();
		MainCamera();
		Make("BattleManager", null).AddComponent<BattleSceneManager>();
		// The object sits at the origin, so GlobalFunctions.GetStageLimits gives (-50, -30, 50,
		// 30).
		Make("StageLimits", null).transform.localScale = new Vector3(100, 60, 1);
		foreach (string cloudName in new[] {"Cloud1", "Cloud2"}) {
			GameObject cloud = new GameObject(cloudName);
			cloud.AddComponent<Rigidbody2D>();
			cloud.AddComponent<CloudMoveScript>().xdirection = 1;
			// Each cloud carries a Rigidbody2D and a CloudMoveScript with xdirection 1, and goes
			// to Resources rather than the scene.
			Resources.Add("Stage/Clouds/" + cloudName, cloud);
		}
		Make("Clouds", null).AddComponent<CloudManager>();
		GameObject arm = Make("CoolerArm", null);
		arm.transform.position = new Vector3(0, -25, 0);
		arm.AddComponent<CoolerArmManager>();
		// The Rigidbody2D lets the frame loop move the arm by its velocity; Hand and Forearm
		// follow as children.
		arm.AddComponent<Rigidbody2D>();
		Make("Hand", arm.transform).AddComponent<Collider2D>();
		Make("Forearm", arm.transform).AddComponent<Collider2D>();
		// BattleSceneManager gives every non-human fighter an AIPlayerController, so CoolerCore is
		// computer driven.
		Fighter("GokuNormal", new Vector3(-6, -2, 0), null, true);
		Fighter("CoolerCore", new Vector3(6, -2, 0), null, false);
	}

	/// <summary>A fighter with its Animator; a human one also takes the player's input.</summary>
	public static GameObject Fighter(string name, Vector3 position, Transform parent, bool human) {
		GameObject fighter = Make(name, parent);
		fighter.transform.position = position;
		// The Animator must be present before InitializePlayer, which fetches it with
		// GetComponent.
		fighter.AddComponent<Animator>();
		fighter.AddComponent<PlayerController>().humanPlayer = human;
		if (human) {
			fighter.AddComponent<HumanPlayer>();
		}
		return fighter;
	}

	static GameObject Make(string name, Transform parent) {
		GameObject gameObject = new GameObject(name);
		gameObject.transform.SetParent(parent, false);
		return gameObject;
	}

	static void MainCamera() {
		// BattleSceneManager and Program.Screen find the camera by the name MainCamera.
		GameObject camera = Make("MainCamera", null);
		camera.AddComponent<Camera>();
		camera.AddComponent<FollowPlayer>();
	}

	static void Singletons() {
		Make("InputManager", null).AddComponent<InputManager>();
		Make("AudioManager", null).AddComponent<AudioManager>();
		Make("Fader", null).AddComponent<Fader>();
	}

	static void Sound(string name) {
		Resources.Add("Audio/" + name, new AudioClip { name = name });
	}
}
