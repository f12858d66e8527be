/*
 * A stage hazard arm that stays idle until the battle starts. It then patrols left and right
 * within xRange. After a random 1–5 second wait it rises past yUpLimit and sinks back below
 * yDownLimit while shaking the camera, and then draws a new wait. All colliders on it and its
 * children blink on and off every 0.1 s the whole time.
 */
using UnityEngine;

public class CoolerArmManager : StageHazardController {

	bool movingLeft;
	bool movingVertically;
	bool showingArm;
	float currentTime;
	public Vector2 xRange = new Vector2(-27.5f, 0.0f);
	float verticalSpeed = 0.5f;
	float horizontalSpeed = 0.25f;
	float yDownLimit = -25.0f;
	float yUpLimit = 12.0f;
	Vector2 moveVerticalTimeRange = new Vector2(1, 5);
	float moveVerticalCurrentTime;
	/// <summary>
	/// Interval in seconds between flips of the colliders; it is also the first countdown value.
	/// </summary>
	float toogleColliderTimer = 0.1f;
	FollowPlayer followPlayer;
	BattleSceneManager battleManager;

	// Use this for initialization
	void Start () {
		followPlayer = GameObject.Find("MainCamera").GetComponent<FollowPlayer>();
		battleManager = GameObject.Find("BattleManager").GetComponent<BattleSceneManager>();
		moveVerticalCurrentTime = Random.Range(moveVerticalTimeRange.x, moveVerticalTimeRange.y);
		currentTime = toogleColliderTimer;
	}
	
	// Update is called once per frame
	void Update () {
		if (battleManager.HasBattleStarted()) {
			ToogleCollider();
			
			// Vertical phase: showingArm starts true, ShowArm clears it at the top, and HideArm
			// ends the phase at the bottom and draws a fresh wait.
			if (movingVertically) {
				followPlayer.ShakeCameraEarth();
				if (showingArm) {
					ShowArm();
				} else {
					HideArm();
				}
			} else {
				// The horizontal patrol runs only while the wait counts down; on the frame it goes
				// negative the arm starts rising instead of moving sideways.
				moveVerticalCurrentTime -= Time.deltaTime;
				if (moveVerticalCurrentTime < 0) {
					movingVertically = true;
					showingArm = true;
				} else {
					HandleMovement();
				}
			}
		}
	}
	
	private void HandleMovement() {
		if (movingLeft) {
			if (transform.position.x < xRange.x) {
				movingLeft = false;
			} else {
				// Steps carry no Time.deltaTime factor, so the arm moves 0.25 units each frame and
				// its travel speed follows the frame rate.
				AdjustPosition(transform.right * -1, horizontalSpeed);
			}
		} else {
			if (transform.position.x > xRange.y) {
				movingLeft = true;
			} else {
				AdjustPosition(transform.right, horizontalSpeed);
			}
		}
	}
	
	private void HideArm() {
		if (transform.position.y < yDownLimit) {
			movingVertically = false;
			moveVerticalCurrentTime = Random.Range(moveVerticalTimeRange.x, moveVerticalTimeRange.y);
		} else {
			AdjustPosition(transform.up * -1, verticalSpeed);
		}
	}
	
	private void ShowArm() {
		if (transform.position.y > yUpLimit) {
			showingArm = false;
		} else {
			AdjustPosition(transform.up, verticalSpeed);
		}
	}
	
	private void AdjustPosition(Vector3 direction, float speed) {
		transform.position = transform.position + direction * speed;
	}

	protected void ToogleCollider() {
		currentTime -= Time.deltaTime;

		if (currentTime <= 0) {
			Collider2D[] colliders = gameObject.GetComponentsInChildren<Collider2D>();
			
			// Each collider is inverted on its own, so colliders that start in different states
			// stay out of step with each other.
			foreach (Collider2D collider in colliders) {
				if (collider.enabled) {
					collider.enabled = false;
				} else {
					collider.enabled = true;
				}
			}
			
			currentTime = toogleColliderTimer;
		}
	}
	
}
