using UnityEngine;

/// <summary>
/// Keeps the camera on its target fighter.
/// </summary>
public class FollowPlayer : MonoBehaviour {

	GameObject target;
	float shakeDistance = 0.3f;

	void Update () {
		Vector3 targetPosition = target.transform.position;
		transform.position = new Vector3(targetPosition.x, targetPosition.y, transform.position.z);
	}

	public void ChangeTarget(GameObject newTarget) {
		target = newTarget;
	}

	/// <summary>
	/// Moves the camera up or down by up to shakeDistance until the next Update.
	/// </summary>
	public void ShakeCameraEarth() {
		transform.position += new Vector3(0, Random.Range(-shakeDistance, shakeDistance), 0);
	}
}
