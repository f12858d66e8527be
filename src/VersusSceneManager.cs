/*
 * Shows the pre-battle versus screen. On Start it stops the scene music, plays the versus sound,
 * places one sprite per character of each team from SceneController.level, and after waitTime (1.5
 * s) fades into the level's stage scene. Player sprites go on the negative x side unflipped, and
 * enemy sprites on the positive side mirrored, each under its team's parent object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class VersusSceneManager : MonoBehaviour {

	/// <summary>
	/// Never assigned here, so it keeps its default of 0 and every layout starts at the parent's
	/// origin.
	/// </summary>
	float spriteMinXPos;
	float waitTime = 1.5f;
	float spriteMaxXPos = 350.0f;
	Vector3 oozaruPosition = new Vector3(225, 0, 0);
	bool buttonPressed;

	// Use this for initialization
	void Start () {
		AudioManager.Instance.StopSceneMusic();
		DisplayCharacters();
		StartCoroutine(ChangeScene(waitTime));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void DisplayCharacters() {
		AudioManager.Instance.PlayAudio("versus");
		LoadCharactersSprites(SceneController.level.playerCharacters, "SelectedCharacters", true);
		LoadCharactersSprites(SceneController.level.enemyCharacters, "OpponentCharacters", false);
	}
	
	private void LoadCharactersSprites(List<CharacterProperties> characterProperties, string parent, bool playerTeam) {
		int numberOfSprites = characterProperties.Count;
		Transform parentTransform = GameObject.Find(parent).transform;
		// The player team is laid out toward negative x and the enemies toward positive x.
		int direction = 1;
		
		if (playerTeam) {
			direction = -1;
		}
		
		// Only teams of 1 to 4 characters are handled; any other count places no sprites.
		if (numberOfSprites == 1) {
			float spriteMiddleXPos = (spriteMinXPos + spriteMaxXPos)/2;
			Vector3 characterSpritePos = new Vector3(direction * spriteMiddleXPos, 0, 0);
			InitializeCharacterSprite(characterProperties[0], characterSpritePos, parentTransform, playerTeam);
		}
		else if (numberOfSprites == 2) {
			float spriteMiddleXPos = (spriteMinXPos + spriteMaxXPos)/2;
			// Two sprites sit a quarter of the range either side of the middle: 175 ∓ 87.5 gives
			// 87.5 and 262.5.
			float substractForCloseSprite = spriteMiddleXPos/2;
			Vector3 characterSpritePos = new Vector3(direction * (spriteMiddleXPos - substractForCloseSprite), 0, 0);
			Vector3 characterSpritePos2 = new Vector3(direction * (spriteMiddleXPos + substractForCloseSprite), 0, 0);
			InitializeCharacterSprite(characterProperties[0], characterSpritePos, parentTransform, playerTeam);
			InitializeCharacterSprite(characterProperties[1], characterSpritePos2, parentTransform, playerTeam);
		}
		else if (numberOfSprites == 3) {
			float spriteMiddleXPos = (spriteMinXPos + spriteMaxXPos)/2;
			// Three sprites fill the min, middle and max slots: 0, 175 and 350.
			Vector3 characterSpritePos = new Vector3(direction * spriteMinXPos, 0, 0);
			Vector3 characterSpritePos2 = new Vector3(direction * spriteMiddleXPos, 0 ,0);
			Vector3 characterSpritePos3 = new Vector3(direction * spriteMaxXPos, 0, 0);
			InitializeCharacterSprite(characterProperties[0], characterSpritePos, parentTransform, playerTeam);
			InitializeCharacterSprite(characterProperties[1], characterSpritePos2, parentTransform, playerTeam);
			InitializeCharacterSprite(characterProperties[2], characterSpritePos3, parentTransform, playerTeam);
		}
		else if (numberOfSprites == 4) {
			// Four sprites are spaced 125 apart from the minimum: 0, 125, 250 and 375.
			float characterOffset = 125.0f;
			Vector3 characterSpritePos = new Vector3(direction * spriteMinXPos, 0, 0);
			Vector3 characterSpritePos2 = new Vector3(direction * (spriteMinXPos + characterOffset), 0, 0);
			Vector3 characterSpritePos3 = new Vector3(direction * (spriteMinXPos + characterOffset + characterOffset), 0 ,0);
			Vector3 characterSpritePos4 = new Vector3(direction * (spriteMinXPos + characterOffset + characterOffset + characterOffset), 0 ,0);
			InitializeCharacterSprite(characterProperties[0], characterSpritePos, parentTransform, playerTeam);
			InitializeCharacterSprite(characterProperties[1], characterSpritePos2, parentTransform, playerTeam);
			InitializeCharacterSprite(characterProperties[2], characterSpritePos3, parentTransform, playerTeam);
			InitializeCharacterSprite(characterProperties[3], characterSpritePos4, parentTransform, playerTeam);
		}
	}
	
	private void InitializeCharacterSprite(CharacterProperties characterProperties, Vector3 characterSpritePos, Transform parentTransform, bool playerTeam) {
		// The prefab path is "Characters Sprites/" plus the character name, so each name needs a
		// prefab there.
		GameObject playerPrefab = (GameObject) Instantiate(Resources.Load("Characters Sprites/" + characterProperties.name));
		Vector3 prefabScale = playerPrefab.transform.localScale;
		float spriteScale = 400.0f;
		int direction = 1;
		
		playerPrefab.name = characterProperties.name;
		spriteScale = checkScaleException(spriteScale, characterProperties.name);
		
		// The scale sign is the reverse of the position sign used in LoadCharactersSprites, so
		// only enemy sprites get a negative x scale.
		if (!playerTeam) {
			direction = -1;
		}

		playerPrefab.transform.parent = parentTransform;
		playerPrefab.transform.localPosition = characterSpritePos;
		// The scale is a uniform 400, or 750 for CoolerCore, and replaces the prefab's own scale.
		playerPrefab.transform.localScale = new Vector3(direction * spriteScale, spriteScale, spriteScale);
	}

	private float checkScaleException(float spriteScale, string characterName) {
		if (characterName == "CoolerCore") {
			spriteScale = 750.0f;
		}
		return spriteScale;
	}

	IEnumerator ChangeScene(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		// The Fader chain fades in over 1 s, loads the level's stage scene, then fades out over 1
		// s.
		Fader.Instance.FadeIn(1.0f).LoadLevel(SceneController.level.stage).FadeOut(1.0f);
	}
}
