/*
 * An aggressive AI profile that charges ki from afar, attacks up close and otherwise closes
 * distance, with rare follow-ups, specials and energy shots. Its update hook requests a target
 * change whenever the current enemy is human-controlled.
 */
using UnityEngine;

public class AIPlayerAggressiveSuperArmor : AIPlayer {

    // Use this for initialization
    public AIPlayerAggressiveSuperArmor()
    {
        // Follow-up, special and energy each fire on a 1 in 50 roll.
        attackProbability = 10;
        specialProbability = 50;
        energyProbability = 50;
        teleportProbability = 50;
        moveProbability = 10;
    }

    public AIPlayerAggressiveSuperArmor(PlayerController pC) : this()
    {
        InitializeAIPlayer(pC);
    }

    public override void ComputeNextUpdateMove()
    {
        // Update
        GameObject enemy = playerController.getEnemy();
        if (enemy != null && enemy.GetComponent<PlayerController>().GetHumanPlayer())
        {
            gameInputs.changeTarget = true;
        }
    }

    public override void ComputeNextMove(float distance, float health, float ki, bool enemyAttacking, bool enemyHit,
                                        bool energyClose, bool attackClose, bool canTeleport, int attackNum, int specialNum,
                                        int energyNum, int teleportNum, int moveNum, int moveToEnemyNum, int counterNum, int guardNum)
    {
        // Once started, charging continues across ticks while the enemy is farther than 1.5 and ki
        // is below full. Starting at distance 6 with ki 0.3, it keeps charging at distance 3 until
        // ki reaches 1.
        if (charging)
        {
            if (distance > 1.5f && ki < 1)
            {
                gameInputs.charge = true;
                charging = true;
                return;
            }

            charging = false;
        }

        charging = false;

        // Branches run in priority order, setting at most one action per tick.
        if (distance > 5 && ki < 0.5)
        {
            gameInputs.charge = true;
            charging = true;
        }
        // Follow up with attack
        else if (canTeleport && teleportNum == 0)
        {
            gameInputs.attack = true;
        }
        // Attack
        else if (distance < 1.5f)
        {
            Attack();
        }
        // Special
        else if (specialNum == 0)
        {
            gameInputs.special = true;
        }
        // Energy
        else if (energyNum == 0)
        {
            gameInputs.energy = true;
        }
        // Move forward
        else if (distance > 1.5f)
        {
            MoveForwardToEnemy();
        }
    }
}
