/*
 * Runs the tutorial as a sequence of steps named in instructions, each matched to a child object
 * of the same name under the instruction UI. Every frame CheckTask shows the current step and runs
 * that step's setup once while firstExecution is set. It then reads a counter from the player's
 * PlayerController and writes the remaining amount to the step's label. Meeting the goal calls
 * TaskCompleted, which sets taskCompleted so CheckTask idles, and starts FinishTask; after a delay
 * and a fade, that coroutine advances instructionIndex, moves the characters back and re-arms the
 * flags for the next step. CheckCharactersHealth refills low health every frame.
 */
using UnityEngine;
using System.Collections;

public class TutorialSceneManager : MonoBehaviour {

	Greyman.OffScreenIndicator offScreenArrow;
	FollowPlayer followPlayerScript;
	GameObject playerCharacterGO;
	GameObject opponentCharacterGO;
	PlayerController playerController;
	PlayerController opponentController;
	bool pause;
	bool battleOver;
	/// <summary>
	/// Index into instructions; only FinishTask advances it.
	/// </summary>
	int instructionIndex;
	/// <summary>
	/// Set while a step is finishing. It makes CheckTask return early and blocks NextButtonPressed
	/// until FinishTask clears it.
	/// </summary>
	bool taskCompleted;
	/// <summary>
	/// Guards both buttons against repeat presses. FinishTask clears it, so Next can skip at most
	/// one step per transition; Exit never clears it.
	/// </summary>
	bool buttonPressed;
	/// <summary>
	/// True for the first CheckTask call of a step, so that step's setup block runs once;
	/// FinishTask sets it again for the next step.
	/// </summary>
	bool firstExecution = true;
	/// <summary>
	/// The array order is the tutorial order. Each string must match both a child name under the
	/// instruction UI and a branch in CheckTask.
	/// </summary>
	string[] instructions = {"Introduction", "Move", "Attack", "Energy Attack", "Charge", "Block", "Special Attack", "Launch Attack", "Teleport Attack", "Strong Energy Attack", "Rush Attack", "Quick Special Attack", "Counter Attack", "Change Target", "Transform", "Complete"};
	/// <summary>
	/// Positions both characters are moved back to at the start of every step.
	/// </summary>
	Vector3 playerCharacterPosition = new Vector3(-6, -2, 0);
	Vector3 opponentCharacterPosition = new Vector3(3, -2, 0);
	/// <summary>
	/// Seconds of movement input that the Move step requires; CheckTask counts it down in place.
	/// </summary>
	float moveTime = 5.0f;
	/// <summary>
	/// Delay in seconds between meeting a goal and the start of FinishTask's fade.
	/// </summary>
	float finishTaskTime = 2.0f;

	// Use this for initialization
	void Start () {
		offScreenArrow = GameObject.Find("Logic").GetComponent<Greyman.OffScreenIndicator>();
		followPlayerScript = GameObject.Find("MainCamera").GetComponent<FollowPlayer>();
		playerCharacterGO = GameObject.Find("GohanKid");
		opponentCharacterGO = GameObject.Find("Piccolo1");
		playerController = playerCharacterGO.GetComponent<PlayerController>();
		opponentController = opponentCharacterGO.GetComponent<PlayerController>();
		InputManager.Instance.EnableVirtualControl();
		LoadPoolerManager();
		InitializeCharacters();
	}

	// Update is called once per frame
	void Update () {
		// Health is topped up before the task is checked each frame.
		CheckCharactersHealth();
		CheckTask();
	}

	public void CheckTask() {
		// While a step is finishing nothing is shown or counted, so TaskCompleted fires only once
		// per step.
		if (taskCompleted) {
			return;
		}

		string currentInstruction = instructions[instructionIndex];
		GameObject currentInstructionGO = GameObject.Find("Instructions").transform.Find(currentInstruction).gameObject;
		currentInstructionGO.SetActive(true);

		if (currentInstruction == "Introduction") {
			if (firstExecution) {
				// The introduction hides every input button; later steps reveal them one at a time
				// with ShowButton.
				InputManager.Instance.ToggleAllButtons(false);
				firstExecution = false;
			}
		} else if (currentInstruction == "Move") {
		
			if (firstExecution) {
				InputManager.Instance.ShowButton("Arcade-8-way-Joystick");
				GameObject.Find("UI Root").transform.Find("Buttons").gameObject.SetActive(true);
				firstExecution = false;
			}

			// Time runs down only while some horizontal or vertical input is nonzero. With the
			// default 5 s, the player needs five seconds of movement in total, not in one stretch.
			if (playerController.GetH() > 0 || playerController.GetH() < 0 || playerController.GetV() > 0 || playerController.GetV() < 0) {
				if (moveTime > 0.0f) {
					moveTime -= Time.deltaTime;
				} else {
					// After the last decrement the value can be slightly negative, e.g. 0.01 -
					// 0.016 = -0.006; the clamp makes the label read 0.00.
					moveTime = 0.0f;
					TaskCompleted();
				}
				UILabel label = currentInstructionGO.transform.Find("Task").Find("Label").GetComponent<UILabel>();
				label.text = "Move for " + moveTime.ToString("F2") + " seconds";
			} 

		} else if (currentInstruction == "Attack") {

			if (firstExecution) {
				InputManager.Instance.ShowButton("Attack");
				firstExecution = false;
			}
			
			// Remaining hits are 10 minus the count, e.g. 7 hits leaves 3. At 10 or more the label
			// shows 0 and the step completes. This counter is not reset during setup.
			int hitCount = playerController.GetAttackCount();
			if (hitCount < 10) {
				hitCount = 10 - hitCount;
			} else {
				hitCount = 0;
				TaskCompleted();
			}
			UILabel label = currentInstructionGO.transform.Find("Task").Find("Label").GetComponent<UILabel>();
			label.text = "Hit your opponent " + hitCount + " times";

		} else if (currentInstruction == "Energy Attack") {

			if (firstExecution) {
				InputManager.Instance.ShowButton("Energy");
				// From here on, stats are refilled on entry to each step, so health and ki spent
				// earlier do not carry over.
				RestoreCharactersStats();
				firstExecution = false;
			}
			
			int hitCount = playerController.GetEnergyCount();
			if (hitCount < 10) {
				hitCount = 10 - hitCount;
			} else {
				hitCount = 0;
				TaskCompleted();
			}
			UILabel label = currentInstructionGO.transform.Find("Task").Find("Label").GetComponent<UILabel>();
			label.text = "Hit your opponent with energy " + hitCount + " times";

		} else if (currentInstruction == "Charge") {

			if (firstExecution) {
				InputManager.Instance.ShowButton("Charge");
				RestoreCharactersStats();
				// Ki is emptied after the refill, so the player has to charge up from 0%.
				playerController.ki = 0;
				firstExecution = false;
			}
			// Ki as a percentage of totalKi. The step completes only when this is exactly 100,
			// which happens when ki equals totalKi.
			float kiCharged = (playerController.ki / playerController.totalKi) * 100;

			if (kiCharged == 100) {
				TaskCompleted();
			}

			UILabel label = currentInstructionGO.transform.Find("Task").Find("Label").GetComponent<UILabel>();
			label.text = "Charge your " + kiCharged.ToString("F0") + "% ki to 100%";

		} else if (currentInstruction == "Block") {
			
			if (firstExecution) {
				InputManager.Instance.ShowButton("Guard");
				RestoreCharactersStats();
				// The opponent gets a new AIPlayerController that runs the AIPlayerGuardTutorial
				// strategy and is switched on.
				AIPlayerGuardTutorial strategy = new AIPlayerGuardTutorial();
				opponentCharacterGO.AddComponent<AIPlayerController>();
				opponentCharacterGO.GetComponent<AIPlayerController>().SetStrategy(strategy);
				opponentCharacterGO.GetComponent<AIPlayerController>().Active = true;
				firstExecution = false;
			}
			
			int hitCount = playerController.GetGuardCount();
			if (hitCount < 5) {
				hitCount = 5 - hitCount;
			} else {
				hitCount = 0;
				// The AI component is removed and the opponent's inputs are reset, so no leftover
				// input carries into the next step.
				Destroy(opponentCharacterGO.GetComponent<AIPlayerController>());
				opponentController.ResetInputs();
				TaskCompleted();
			}
			UILabel label = currentInstructionGO.transform.Find("Task").Find("Label").GetComponent<UILabel>();
			label.text = "Block your opponent attack " + hitCount + " times";

		} else if (currentInstruction == "Special Attack") {

			if (firstExecution) {
				InputManager.Instance.ShowButton("Special");
				RestoreCharactersStats();
				firstExecution = false;
			}
			
			int hitCount = playerController.GetSpecialAttackCount();
			if (hitCount < 3) {
				hitCount = 3 - hitCount;
			} else {
				hitCount = 0;
				TaskCompleted();
			}
			UILabel label = currentInstructionGO.transform.Find("Task").Find("Label").GetComponent<UILabel>();
			label.text = "Hit your opponent with " + hitCount + " special attacks";

		} else if (currentInstruction == "Launch Attack") {

			if (firstExecution) {
				RestoreCharactersStats();
				// Launch Attack and the steps after it reset their own counter on entry, so
				// actions from earlier steps do not count toward the goal.
				playerController.ResetStrongHitCount();
				playerController.ki = playerController.totalKi;
				firstExecution = false;
			}
			
			int hitCount = playerController.GetStrongHitCount();
			// One launch attack is enough; until then the label reads 1.
			if (hitCount < 1) {
				hitCount = 1 - hitCount;
			} else {
				hitCount = 0;
				TaskCompleted();
			}
			UILabel label = currentInstructionGO.transform.Find("Task").Find("Label").GetComponent<UILabel>();
			label.text = "Perform " + hitCount + " launch attack";

		} else if (currentInstruction == "Teleport Attack") {

			if (firstExecution) {
				RestoreCharactersStats();
				playerController.ResetTeleportCount();
				firstExecution = false;
			}
			
			int hitCount = playerController.GetTeleportCount();
			if (hitCount < 3) {
				hitCount = 3 - hitCount;
			} else {
				hitCount = 0;
				TaskCompleted();
			}
			UILabel label = currentInstructionGO.transform.Find("Task").Find("Label").GetComponent<UILabel>();
			label.text = "Perform a teleport attack " + hitCount + " times";

		} else if (currentInstruction == "Strong Energy Attack") {

			if (firstExecution) {
				RestoreCharactersStats();
				playerController.ResetStrongEnergyCount();
				firstExecution = false;
			}

			int hitCount = playerController.GetStrongEnergyCount();
			if (hitCount < 3) {
				hitCount = 3 - hitCount;
			} else {
				hitCount = 0;
				TaskCompleted();
			}
			UILabel label = currentInstructionGO.transform.Find("Task").Find("Label").GetComponent<UILabel>();
			label.text = "Perform a strong energy attack " + hitCount + " times";

		} else if (currentInstruction == "Rush Attack") {
			
			if (firstExecution) {
				RestoreCharactersStats();
				playerController.ResetRushAttackCount();
				firstExecution = false;
			}
			
			int hitCount = playerController.GetRushAttackCount();
			if (hitCount < 2) {
				hitCount = 2 - hitCount;
			} else {
				hitCount = 0;
				TaskCompleted();
			}
			UILabel label = currentInstructionGO.transform.Find("Task").Find("Label").GetComponent<UILabel>();
			label.text = "Perform a rush attack " + hitCount + " times";

		} else if (currentInstruction == "Quick Special Attack") {
			
			if (firstExecution) {
				RestoreCharactersStats();
				playerController.ResetQuickSpecialCount();
				firstExecution = false;
			}
			
			int hitCount = playerController.GetQuickSpecialCount();
			if (hitCount < 2) {
				hitCount = 2 - hitCount;
			} else {
				hitCount = 0;
				TaskCompleted();
			}
			UILabel label = currentInstructionGO.transform.Find("Task").Find("Label").GetComponent<UILabel>();
			label.text = "Perform a quick special attack " + hitCount + " times";
			
		} else if (currentInstruction == "Counter Attack") {

			if (firstExecution) {
				RestoreCharactersStats();
				playerController.ResetCounterCount();
				AIPlayerGuardTutorial strategy = new AIPlayerGuardTutorial();
				opponentCharacterGO.AddComponent<AIPlayerController>();
				opponentCharacterGO.GetComponent<AIPlayerController>().SetStrategy(strategy);
				opponentCharacterGO.GetComponent<AIPlayerController>().Active = true;
				firstExecution = false;
			}
			
			int hitCount = playerController.GetCounterCount();
			if (hitCount < 2) {
				hitCount = 2 - hitCount;
			} else {
				hitCount = 0;
				Destroy(opponentCharacterGO.GetComponent<AIPlayerController>());
				opponentController.ResetInputs();
				TaskCompleted();
			}
			UILabel label = currentInstructionGO.transform.Find("Task").Find("Label").GetComponent<UILabel>();
			label.text = "Perform a counter attack " + hitCount + " times";

		} else if (currentInstruction == "Change Target") {

			if (firstExecution) {
				InputManager.Instance.ShowButton("Target");
				RestoreCharactersStats();
				// Two clone characters are activated as extra targets; they are deactivated again
				// once 6 target changes are reached.
				InitializeClones();
				firstExecution = false;
			}
			
			int changeTarget = playerController.GetChangeTargetCount();
			if (changeTarget < 6) {
				changeTarget = 6 - changeTarget;
			} else {
				changeTarget = 0;
				RemoveClones();
				TaskCompleted();
			}
			UILabel label = currentInstructionGO.transform.Find("Task").Find("Label").GetComponent<UILabel>();
			label.text = "Change Target " + changeTarget + " times";

		} else if (currentInstruction == "Transform") {

			if (firstExecution) {
				// Swaps the controlled character. GohanKid is hidden and its controller stops
				// being human. GokuNormal under TransformCharacter becomes the player, with a
				// HumanPlayer component, fresh stats and the camera on it.
				GameObject.Find("GohanKid").SetActive(false);
				playerController.humanPlayer = false;
				GlobalFunctions.DisplayCharacterIcon("GokuNormal");
				playerCharacterGO = GameObject.Find("TransformCharacter").transform.Find("GokuNormal").gameObject;
				playerCharacterGO.AddComponent<HumanPlayer>();
				playerController = playerCharacterGO.GetComponent<PlayerController>();
				playerController.humanPlayer = true;
				playerController.FindEnemy();
				playerController.InitializePlayer();
				SetCharacterProperties(playerCharacterGO);
				playerCharacterGO.SetActive(true);
				// The opponent searches for its enemy only after GokuNormal has been activated.
				opponentController.FindEnemy();
				followPlayerScript.ChangeTarget(playerCharacterGO);
				RestoreCharactersStats();
				firstExecution = false;
			}
			
			int transformCount = playerController.GetTransformCount();
			// taskCompleted is set here directly rather than through TaskCompleted, so CheckTask
			// idles during the 2.5 s wait. After that delay, one coroutine finishes the step and
			// the other switches the icon and sets the player's Animator speed to 0.
			if (transformCount > 0 && !taskCompleted) {
				taskCompleted = true;
				StartCoroutine(CompleteTransformationTask(2.5f));
				StartCoroutine(PauseCharacter(2.5f));
			}

		} else if (currentInstruction == "Complete") {
			// Last step: there is no counter and no TaskCompleted, and Next is ignored, so the
			// tutorial stays here until Exit is pressed.
			if (firstExecution) {
				InputManager.Instance.DisableVirtualControl();
				GameObject.Find("UI Root").transform.Find("Buttons").gameObject.SetActive(false);
				RestoreCharactersStats();
				firstExecution = false;
			}
		}

	}

	private void CheckCharactersHealth() {
		// A character below 50 health is refilled to totalHealth on the next frame.
		if (playerController.health < 50.0f) {
			playerController.health = playerController.totalHealth;
		}
		
		if (opponentController.health < 50.0f) {
			opponentController.health = opponentController.totalHealth;
		}
	}

	private void TaskCompleted() {
		taskCompleted = true;
		GameObject successLabelGO = GameObject.Find("UI Root").transform.Find("CompleteLabel").gameObject;
		successLabelGO.SetActive(true);
		AudioManager.Instance.PlayAudio("enemyDown");
		// A step that finishes through this method waits finishTaskTime (2 s) before FinishTask
		// starts its fade.
		StartCoroutine(FinishTask(finishTaskTime));
	}

	IEnumerator FinishTask(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		Fader.Instance.FadeIn(1.0f);
		// With the 2 s wait before the fade plus this fixed 2 s, a met goal shows its next step 4
		// s later; Next passes 0 and takes 2 s.
		yield return new WaitForSeconds(2.0f);
		GameObject successLabelGO = GameObject.Find("UI Root").transform.Find("CompleteLabel").gameObject;
		successLabelGO.SetActive(false);
		GameObject currentInstructionGO = GameObject.Find("UI Root").transform.Find("Instructions").Find(instructions[instructionIndex]).gameObject;
		currentInstructionGO.SetActive(false);
		// The increment requires that the current step is not the last; otherwise the next lookup
		// would index past the array.
		instructionIndex++;
		GameObject nextInstructionGO = GameObject.Find("UI Root").transform.Find("Instructions").Find(instructions[instructionIndex]).gameObject;
		nextInstructionGO.SetActive(true);
		playerCharacterGO.transform.position = playerCharacterPosition;
		opponentCharacterGO.transform.position = opponentCharacterPosition;
		// The flags are cleared last, so CheckTask stays idle until the new step is in place and
		// then runs that step's setup block.
		taskCompleted = false;
		buttonPressed = false;
		firstExecution = true;
		Fader.Instance.FadeOut(1.0f);
	}

	IEnumerator CompleteTransformationTask(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		TaskCompleted();

	}

	IEnumerator PauseCharacter(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		GlobalFunctions.DisplayCharacterIcon("GokuSS");
		playerCharacterGO.GetComponent<Animator>().speed = 0.0f;
	}

	private void InitializeCharacters() {
		GameObject playerCharacter = GameObject.Find("GohanKid");
		GameObject opponentCharacter = GameObject.Find("Piccolo1");
		
		//Instantiate HUD
		GameObject barsHUDPrefab = (GameObject) Resources.Load("UI/CanvasBars");
		// A single health/ki bar HUD is created and attached to the opponent only.
		GameObject barsInstance = (GameObject) Instantiate (barsHUDPrefab);
		
		playerCharacter.GetComponent<PlayerController>().InitializePlayer();
		playerCharacter.GetComponent<PlayerController>().FindEnemy();
		opponentCharacter.GetComponent<PlayerController>().InitializePlayer();
		opponentCharacter.GetComponent<PlayerController>().FindEnemy();
		followPlayerScript.ChangeTarget(playerCharacter);
		// Renamed to drop the "(Clone)" suffix that Instantiate adds.
		barsInstance.name = "CanvasBars";
		
		// Passing false as worldPositionStays keeps the prefab's local position, rotation and
		// scale relative to the opponent.
		barsInstance.transform.SetParent(opponentCharacter.transform, false);
		barsInstance.SetActive(true);

		SetCharacterProperties(playerCharacter);
		SetCharacterProperties(opponentCharacter);
	}

	/// <summary>
	/// Copies the stat entry for the object's name into the controller, setting both the totals and
	/// the current health and ki as well as the three damage values.
	/// </summary>
	public static void SetCharacterProperties(GameObject characterGO) {
		PlayerController playerController = characterGO.GetComponent<PlayerController>();
		
		// The lookup key is the GameObject name, so GohanKid, Piccolo1, the clones and GokuNormal
		// each need a matching stats entry.
		CharacterStats stats = CharactersStats.GetCharacterStatsByName(characterGO.name);
		playerController.totalHealth = stats.health;
		playerController.health = stats.health;
		playerController.totalKi = stats.ki;
		playerController.ki = stats.ki;
		playerController.attackDamage = stats.attackDamage;
		playerController.energyDamage = stats.energyDamage;
		playerController.specialDamage = stats.specialDamage;
	}

	private void InitializeClones() {
		// The clones are the first two children of the Clones object; RemoveClones uses the same
		// two indices.
		GameObject clone1 = GameObject.Find("Clones").transform.GetChild(0).gameObject;
		GameObject clone2 = GameObject.Find("Clones").transform.GetChild(1).gameObject;

		InitializeCloneCharacter (clone1);
		InitializeCloneCharacter (clone2);
	}

	private void InitializeCloneCharacter(GameObject clone) {
		// The clone is activated before InitializePlayer and FindEnemy run on it, and it gets its
		// own CanvasBars HUD.
		clone.SetActive(true);

		GameObject barsHUDPrefab = (GameObject) Resources.Load("UI/CanvasBars");
		GameObject barsInstance = (GameObject) Instantiate (barsHUDPrefab);
		
		clone.GetComponent<PlayerController>().InitializePlayer();
		clone.GetComponent<PlayerController>().FindEnemy();
		barsInstance.name = "CanvasBars";

		barsInstance.transform.SetParent(clone.transform, false);
		barsInstance.SetActive(true);

		SetCharacterProperties(clone);
	}

	/// <summary>
	/// The clones are only deactivated; the objects stay under Clones.
	/// </summary>
	private void RemoveClones() {
		GameObject clone1 = GameObject.Find("Clones").transform.GetChild(0).gameObject;
		GameObject clone2 = GameObject.Find("Clones").transform.GetChild(1).gameObject;
		
		clone1.SetActive(false);
		clone2.SetActive(false);
	}

	private void LoadMusic() {
		// Builds the resource path from the current level's music name under Music/Battle.
		AudioClip clip = (AudioClip) Resources.Load("Music/Battle/" + SceneController.level.music);
		AudioManager.Instance.SetStageMusic(clip);
	}

	/// <summary>
	/// Skips the current step and is ignored while a step is already finishing or on the last
	/// step. It runs the AI and clone cleanup whatever the current step is.
	/// </summary>
	public void NextButtonPressed() {
		if (buttonPressed || taskCompleted || instructionIndex == instructions.Length - 1) {
			return;
		}
		buttonPressed = true;
		taskCompleted = true;
		AudioManager.Instance.PlayAudio("selectModeButtonClick");
		// A wait time of 0 skips the completion label and the 2 s delay.
		StartCoroutine (FinishTask (0.0f));
		// Next can leave Block, Counter Attack or Change Target part-way through, so their AI and
		// clones are cleared here.
		Destroy(opponentCharacterGO.GetComponent<AIPlayerController>());
		RemoveClones();
		opponentController.ResetInputs();
	}
	
	public void ExitButtonPressed() {
		if (buttonPressed) {
			return;
		}
		buttonPressed = true;
		AudioManager.Instance.PlayAudio("selectModeButtonClick");
		// The buttons hidden by the introduction are turned back on before leaving the scene.
		InputManager.Instance.ToggleAllButtons(true);
		InputManager.Instance.DisableVirtualControl();
		// The Fader calls are chained: fade in over 1 s, load Home, then fade out over 1 s.
		Fader.Instance.FadeIn(1.0f).LoadLevel("Home").FadeOut(1.0f);
	}

	private void RestoreCharactersStats() {
		playerController.health = playerController.totalHealth;
		playerController.ki = playerController.totalKi;
		
		opponentController.health = opponentController.totalHealth;
		opponentController.ki = opponentController.totalKi;
	}

	private void LoadPoolerManager() {
		// The pooler prefab is instantiated from Battle/ObjectPoolerManager and is not kept in a
		// field.
		Instantiate(Resources.Load("Battle/ObjectPoolerManager"));
	}

}
