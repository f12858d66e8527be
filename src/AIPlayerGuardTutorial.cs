using UnityEngine;

/// <summary>
/// The tutorial's sparring partner: walks up to its enemy and attacks, so there is something to
/// block and counter.
/// </summary>
public class AIPlayerGuardTutorial : AIPlayer {

	public AIPlayerGuardTutorial()
	{
		attackProbability = 25;
	}

	public override void ComputeNextUpdateMove()
	{
	}

	public override void ComputeNextMove(float distance, float health, float ki, bool enemyAttacking, bool enemyHit,
										bool energyClose, bool attackClose, bool canTeleport, int attackNum, int specialNum,
										int energyNum, int teleportNum, int moveNum, int moveToEnemyNum, int counterNum, int guardNum)
	{
		if (distance > ATTACK_DISTANCE)
		{
			MoveForwardToEnemy();
		}
		else if (attackNum == 0)
		{
			Attack();
		}
	}
}
