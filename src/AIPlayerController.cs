using UnityEngine;

/// <summary>
/// Lets an AIPlayer strategy drive the fighter on this object while Active.
/// </summary>
public class AIPlayerController : MonoBehaviour {

	AIPlayer strategy;

	public bool Active { get; set; }

	public void SetStrategy(AIPlayer aiPlayer) {
		strategy = aiPlayer;
		strategy.InitializeAIPlayer(GetComponent<PlayerController>());
	}

	void Update () {
		if (Active) {
			strategy.MakeUpdateMove();
		}
	}

	void FixedUpdate () {
		if (Active) {
			strategy.MakeMove();
		}
	}
}
