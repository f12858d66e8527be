using UnityEngine;

/// <summary>
/// Hands the player's buttons and axes to the fighter on this object.
/// </summary>
public class HumanPlayer : MonoBehaviour {

	void Update () {
		PlayerController playerController = GetComponent<PlayerController>();
		playerController.SetInputs(Input.GetButton("Attack"), Input.GetButton("Energy"), Input.GetButton("Special"), Input.GetButton("Charge"), Input.GetButton("Guard"), Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
		playerController.SetUpdateInputs(Input.GetButton("Dash"), Input.GetButtonDown("Target"), Input.GetButtonDown("Transform"));
	}
}
