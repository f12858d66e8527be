using UnityEngine;
using System.Collections;

/// <summary>
/// Readies the fighters of the stage, the human one followed by the camera and the others driven
/// by computer opponents, and starts the battle after battleStartTime seconds.
/// </summary>
public class BattleSceneManager : MonoBehaviour {

	float battleStartTime = 3.0f;
	bool battleStarted;

	void Start () {
		foreach (PlayerController fighter in FindObjectsOfType<PlayerController>()) {
			fighter.InitializePlayer();
			fighter.FindEnemy();
			TutorialSceneManager.SetCharacterProperties(fighter.gameObject);
			if (fighter.GetHumanPlayer()) {
				GameObject.Find("MainCamera").GetComponent<FollowPlayer>().ChangeTarget(fighter.gameObject);
			} else {
				fighter.gameObject.AddComponent<AIPlayerController>().SetStrategy(new AIPlayerAggressiveSuperArmor());
			}
		}
		StartCoroutine(StartBattle(battleStartTime));
	}

	IEnumerator StartBattle(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		battleStarted = true;
		foreach (AIPlayerController aiController in FindObjectsOfType<AIPlayerController>()) {
			aiController.Active = true;
		}
	}

	public bool HasBattleStarted() {
		return battleStarted;
	}
}
