/*
 * Runs one fighter: each Update applies the inputs last stored through SetInputs and
 * SetUpdateInputs, starting at most one action that plays an Animator state and locks the fighter
 * for ACTION_TIME seconds, or else charges, guards or moves. Hits resolve at once in HitEnemy
 * against the current enemy's own inputs, and each landed, blocked or countered move bumps a
 * counter read and reset through the getters. InitializePlayer must run before the first Update,
 * since only it fetches the Animator, and FindEnemy must set an enemy before any attack.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A fighter. Each Update it acts on the inputs that HumanPlayer or an AIPlayer last handed it:
/// one action at a time, each taking ACTION_TIME seconds, else it moves by the axes.
/// </summary>
public class PlayerController : MonoBehaviour {

	/// <summary>
	/// health and ki are the current values; totalKi scales both the ki costs in SpendKi and the
	/// charge rate.
	/// </summary>
	public float health;
	public float totalHealth;
	public float ki;
	public float totalKi;
	public float attackDamage;
	public float energyDamage;
	public float specialDamage;
	public bool humanPlayer;
	public string nextTransformation = string.Empty;

	const float ACTION_TIME = 0.3f;
	const float MELEE_DISTANCE = 2.0f;
	const float SPEED = 5.0f;
	const float DASH_SPEED = 10.0f;
	Animator animator;
	GameObject enemy;
	GameInputs inputs = new GameInputs();
	/// <summary>
	/// Seconds left of the current action; while above zero the fighter neither acts, charges,
	/// guards nor moves. At 0.02 s a frame one action holds about 15 frames.
	/// </summary>
	float actionTime;
	/// <summary>
	/// Set by an attacker's HitEnemy; the Hit flag is cleared when it runs out.
	/// </summary>
	float hitTime;
	string[] combo = {"Attack1", "Attack2", "Attack3"};
	int comboIndex;
	int attackCount;
	int energyCount;
	int specialAttackCount;
	int strongHitCount;
	int teleportCount;
	int rushAttackCount;
	int strongEnergyCount;
	int quickSpecialCount;
	int guardCount;
	int counterCount;
	int changeTargetCount;
	int transformCount;

	void Update () {
		if (hitTime > 0) {
			hitTime -= Time.deltaTime;
			if (hitTime <= 0) {
				animator.SetBool("Hit", false);
			}
		}

		if (inputs.changeTarget) {
			List<GameObject> fighters = GetOtherFighters();
			// Cycles to the next other fighter, wrapping: with three others and the enemy at index
			// 2, (2 + 1) % 3 gives 0; an enemy not in the list gives -1 + 1, the first.
			enemy = fighters[(fighters.IndexOf(enemy) + 1) % fighters.Count];
			changeTargetCount++;
		}

		// Runs whatever action is in progress, and leaves nextTransformation as it is.
		if (inputs.transformation && nextTransformation != string.Empty) {
			animator.Play("Transform");
			transformCount++;
		}

		// Quick special and strong energy are the variants with an axis held.
		bool axisHeld = inputs.horizontal != 0 || inputs.vertical != 0;

		// Only the first branch that applies runs, so attack outranks special, energy, charge,
		// guard and moving.
		if (actionTime > 0) {
			actionTime -= Time.deltaTime;
		} else if (inputs.attack) {
			Attack();
		} else if (inputs.special && SpendKi(0.25f)) {
			StartAction("Special");
			// float.MaxValue as reach lets specials and energy attacks land at any distance.
			if (HitEnemy(specialDamage, float.MaxValue)) {
				if (axisHeld) {
					quickSpecialCount++;
				} else {
					specialAttackCount++;
				}
			}
		} else if (inputs.energy && SpendKi(axisHeld ? 0.2f : 0.05f)) {
			StartAction("Energy");
			if (HitEnemy(energyDamage, float.MaxValue)) {
				if (axisHeld) {
					strongEnergyCount++;
				} else {
					energyCount++;
				}
			}
		} else if (inputs.charge) {
			// Charging restores half of totalKi per second, capped at totalKi: 100 total at 0.02 s
			// gives 1 per frame, so a full bar from empty in 2 seconds.
			ki = Mathf.Min(ki + totalKi * 0.5f * Time.deltaTime, totalKi);
			animator.Play("Charge");
		} else if (inputs.guard) {
			animator.Play("Guard");
		} else {
			float speed = inputs.dash ? DASH_SPEED : SPEED;
			// Axes are not normalised, so a diagonal moves about 1.41 times as far; one frame at
			// axis 1 moves 0.1, dashing 0.2.
			transform.position += new Vector3(inputs.horizontal, inputs.vertical, 0) * speed * Time.deltaTime;
			animator.Play(axisHeld ? "Move" : "Idle");
		}
	}

	/// <summary>
	/// After a landed launch the Animator's Followup allows a teleport attack; else dash makes a
	/// rush attack, up a launch attack, and nothing the next hit of the combo.
	/// </summary>
	private void Attack() {
		if (animator.GetBool("Followup")) {
			Vector3 enemyPosition = enemy.transform.position;
			// The attacker lands one unit from the enemy on the side it came from: coming from the
			// left, side is -1.
			float side = transform.position.x < enemyPosition.x ? -1 : 1;
			transform.position = enemyPosition + new Vector3(side, 0, 0);
			animator.SetBool("Followup", false);
			StartAction("AttackDown");
			if (HitEnemy(attackDamage, float.MaxValue)) {
				teleportCount++;
			}
		} else if (inputs.dash) {
			StartAction("AttackForward");
			if (HitEnemy(attackDamage, MELEE_DISTANCE)) {
				rushAttackCount++;
			}
		} else if (inputs.vertical > 0) {
			StartAction("AttackUp");
			if (HitEnemy(attackDamage, MELEE_DISTANCE)) {
				strongHitCount++;
				animator.SetBool("Followup", true);
			}
		} else {
			StartAction(combo[comboIndex]);
			// The combo advances even when the hit misses.
			comboIndex = (comboIndex + 1) % combo.Length;
			if (HitEnemy(attackDamage, MELEE_DISTANCE)) {
				attackCount++;
			}
		}
	}

	private void StartAction(string state) {
		animator.Play(state);
		actionTime = ACTION_TIME;
	}

	private bool SpendKi(float share) {
		// Checked before spending, so spending never takes ki below zero; exactly enough ki is
		// accepted.
		if (ki < totalKi * share) {
			return false;
		}
		ki -= totalKi * share;
		return true;
	}

	/// <summary>
	/// Returns whether the hit landed. An enemy holding guard and attack counters it, guard alone
	/// blocks it.
	/// </summary>
	private bool HitEnemy(float damage, float reach) {
		if (Vector2.Distance(enemy.transform.position, transform.position) > reach) {
			return false;
		}

		PlayerController defender = enemy.GetComponent<PlayerController>();
		// The defender's inputs are those last handed to it. A counter costs the attacker the
		// defender's attackDamage, whatever the move.
		if (defender.inputs.guard && defender.inputs.attack) {
			health -= defender.attackDamage;
			defender.counterCount++;
			return false;
		}
		if (defender.inputs.guard) {
			defender.guardCount++;
			return false;
		}

		// Health is not clamped and may go below zero.
		defender.health -= damage;
		defender.hitTime = ACTION_TIME;
		defender.animator.SetBool("Hit", true);
		return true;
	}

	private List<GameObject> GetOtherFighters() {
		List<GameObject> fighters = new List<GameObject>();
		foreach (PlayerController fighter in FindObjectsOfType<PlayerController>()) {
			if (fighter != this) {
				fighters.Add(fighter.gameObject);
			}
		}
		return fighters;
	}

	public void InitializePlayer() {
		animator = GetComponent<Animator>();
	}

	/// <summary>
	/// Takes the nearest other active fighter as the enemy.
	/// </summary>
	public void FindEnemy() {
		enemy = null;
		foreach (GameObject fighter in GetOtherFighters()) {
			// A tie keeps the fighter found first; with no other fighters enemy stays null.
			if (enemy == null || Vector2.Distance(fighter.transform.position, transform.position) < Vector2.Distance(enemy.transform.position, transform.position)) {
				enemy = fighter;
			}
		}
	}

	public GameObject getEnemy() {
		return enemy;
	}

	public bool GetHumanPlayer() {
		return humanPlayer;
	}

	public float GetH() {
		return inputs.horizontal;
	}

	public float GetV() {
		return inputs.vertical;
	}

	public void SetInputs(bool attack, bool energy, bool special, bool charge, bool guard, float horizontal, float vertical) {
		inputs.attack = attack;
		inputs.energy = energy;
		inputs.special = special;
		inputs.charge = charge;
		inputs.guard = guard;
		inputs.horizontal = horizontal;
		inputs.vertical = vertical;
	}

	/// <summary>
	/// HumanPlayer passes button-down for target and transform, so those hold for one frame, while
	/// dash holds as long as its button.
	/// </summary>
	public void SetUpdateInputs(bool dash, bool changeTarget, bool transformation) {
		inputs.dash = dash;
		inputs.changeTarget = changeTarget;
		inputs.transformation = transformation;
	}

	public void ResetInputs() {
		inputs.ResetInputs();
	}

	public int GetAttackCount() { return attackCount; }
	public int GetEnergyCount() { return energyCount; }
	public int GetSpecialAttackCount() { return specialAttackCount; }
	public int GetStrongHitCount() { return strongHitCount; }
	public int GetTeleportCount() { return teleportCount; }
	public int GetRushAttackCount() { return rushAttackCount; }
	public int GetStrongEnergyCount() { return strongEnergyCount; }
	public int GetQuickSpecialCount() { return quickSpecialCount; }
	public int GetGuardCount() { return guardCount; }
	public int GetCounterCount() { return counterCount; }
	public int GetChangeTargetCount() { return changeTargetCount; }
	public int GetTransformCount() { return transformCount; }

	public void ResetStrongHitCount() { strongHitCount = 0; }
	public void ResetTeleportCount() { teleportCount = 0; }
	public void ResetRushAttackCount() { rushAttackCount = 0; }
	public void ResetStrongEnergyCount() { strongEnergyCount = 0; }
	public void ResetQuickSpecialCount() { quickSpecialCount = 0; }
	public void ResetCounterCount() { counterCount = 0; }
}
