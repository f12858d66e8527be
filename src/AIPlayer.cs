/*
 * Drives a computer-controlled fighter by filling a GameInputs record each tick and handing it to
 * its PlayerController. MakeMove resets the inputs and measures the enemy: distance, health and ki
 * fractions, nearby hostile energy or attack colliders, and enemy animator states. It rolls one
 * random number per behaviour and lets a subclass's ComputeNextMove choose actions, unless a
 * transformation triggers first. MakeUpdateMove runs a separate subclass hook for the dash,
 * target-change and transformation flags. Both paths share one gameInputs object, so a flag set in
 * one is visible to the other until the next ResetInputs call.
 */
using UnityEngine;

public abstract class AIPlayer {

    protected PlayerController playerController;
    protected Animator animator;

    // Attack 
    protected int attackProbability;
    /// <summary>
    /// Each probability field is the exclusive upper bound of a Random.Range roll in MakeMove, and
    /// subclasses treat a roll of 0 as a hit. A value of 50 gives a 1 in 50 chance per tick, while
    /// 0 or 1 makes the roll always 0.
    /// </summary>
    protected int specialProbability;
    protected int energyProbability;
    protected int teleportProbability;
    protected int moveProbability;
    protected int moveToEnemyProbability;
    protected int counterProbability;
    protected int guardProbability;

    protected float ATTACK_DISTANCE = 2.0f;

    // AI Stuff
    protected bool charging;
    /// <summary>
    /// Shared by MakeMove and MakeUpdateMove: subclasses write flags into it, and SetInputs or
    /// SetUpdateInputs forward them to the controller.
    /// </summary>
    protected GameInputs gameInputs = new GameInputs();

    // Default constructor
    public AIPlayer()
    {
        // Leaves playerController unset, so MakeMove returns without acting until
        // InitializeAIPlayer supplies a controller.
        gameInputs = new GameInputs();
    }

    // For initial setup
    public AIPlayer(PlayerController pC)
    {
        gameInputs = new GameInputs();
        playerController = pC;
        animator = playerController.GetComponent<Animator>();
    }

    /// <summary>
    /// Called by subclass constructors after their probability setup, and sets the same two fields
    /// as the one-argument constructor.
    /// </summary>
    public void InitializeAIPlayer(PlayerController pC)
    {
        playerController = pC;
        animator = playerController.GetComponent<Animator>();
    }

    // Controls the moves to be made by update()
    public void MakeMove()
    {
        // Unity's overloaded bool check also treats a destroyed controller as missing, and in that
        // case no inputs are sent.
        if (!playerController)
        {
            return;
        }

        // Each tick starts from reset inputs, so a decision from the previous tick does not carry
        // over.
        ResetInputs();

        GameObject enemy = playerController.getEnemy();
        if (enemy != null)
        {
            float distanceFromEnemy = GetEnemyDistance();
            // Health and ki are passed as fractions of their totals, so subclasses compare them
            // against thresholds such as 0.5 or 1.
            float health = playerController.health / playerController.totalHealth;
            float ki = playerController.ki / playerController.totalKi;
            bool enemyAttacking = IsEnemyAttacking();
            bool enemyHit = IsEnemyHit();
            bool energyClose = IsEnergyClose();
            bool attackClose = IsAttackClose();
            // The animator's Followup parameter is what subclasses receive as canTeleport.
            bool canTeleport = animator.GetBool("Followup");

            // Every roll is drawn fresh each tick, whether or not the subclass reads it.
            int attackNum = Random.Range(0, attackProbability);
            int specialNum = Random.Range(0, specialProbability);
            int energyNum = Random.Range(0, energyProbability);
            int teleportNum = Random.Range(0, teleportProbability);
            int moveNum = Random.Range(0, moveProbability);
            int moveToEnemyNum = Random.Range(0, moveToEnemyProbability);
            int counterNum = Random.Range(0, counterProbability);
            int guardNum = Random.Range(0, guardProbability);
            
            // Check for transformation
            bool transformed = CheckForTransformation();
            // A triggered transformation replaces the whole decision for this tick, so no attack
            // or move flag is set. The transformation flag reaches the controller only through
            // SetUpdateInputs.
            if (!transformed)
            {
                // Compute next move
                ComputeNextMove(distanceFromEnemy, health, ki, enemyAttacking, enemyHit, energyClose, attackClose,
                canTeleport, attackNum, specialNum, energyNum, teleportNum, moveNum, moveToEnemyNum, counterNum, guardNum);
            }            
        }

        // Runs even without an enemy, so the controller still receives the reset inputs.
        SetInputs();
    }

    /// <summary>
    /// Unlike MakeMove, this neither resets inputs nor checks the controller. It therefore depends
    /// on a controller being set and on MakeMove's reset.
    /// </summary>
    public void MakeUpdateMove()
    {
        ComputeNextUpdateMove();
        SetUpdateInputs();
    }

    public abstract void ComputeNextMove(float distance, float health, float ki, bool enemyAttacking, bool enemyHit,
                                        bool energyClose, bool attackClose, bool canTeleport, int attackNum, int specialNum, 
                                        int energyNum, int teleportNum, int moveNum, int moveToEnemyNum, int counterNum, int guardNum);

    public abstract void ComputeNextUpdateMove();

    // Perform an attack
    protected void Attack()
    {
        gameInputs.attack = true;
    }

    // Gets the distance from the enemy
    protected float GetEnemyDistance()
    {
        GameObject enemy = playerController.getEnemy();
        Transform playerTransform = playerController.transform;

        // Converting to Vector2 drops z, so only the x/y separation counts.
        return Vector2.Distance(enemy.transform.position, playerTransform.position);
    }

    // Checks if enemy's energy is close
    protected bool IsEnergyClose()
    {
        bool energyClose = false;
        // Radius 4 is twice the melee check in IsAttackClose, so projectiles are noticed from
        // farther away than attacks.
        float detectionRange = 4;

        Transform playerTransform = playerController.transform;
        Collider2D[] colliders = Physics2D.OverlapCircleAll(playerTransform.position, detectionRange);

        for (int i = 0; i < colliders.Length; i++)
        {
            // A collider counts as hostile only when its layer name does not contain the AI's own
            // layer name. This excludes the AI's own projectiles and its attack parts on layers
            // whose names include its layer name.
            string AILayer = LayerMask.LayerToName(playerController.gameObject.layer);
            string objectLayer = LayerMask.LayerToName(colliders[i].gameObject.layer);
            if (colliders[i].tag == "EnergyAttack" || colliders[i].tag == "SpecialMain")
            {
                // Check if same game object
                // Because some moves have energy attack in them
                if (!objectLayer.Contains(AILayer))
                {
                    energyClose = true;
                    break;
                }
            }
        }

        return energyClose;
    }

    // Checks if enemy's attack is close
    protected bool IsAttackClose()
    {
        bool attackClose = false;
        // Radius of 2 world units around the fighter.
        float detectionRange = 2;

        Transform playerTransform = playerController.transform;
        Collider2D[] colliders = Physics2D.OverlapCircleAll(playerTransform.position, detectionRange);

        for (int i = 0; i < colliders.Length; i++)
        {
            string AILayer = LayerMask.LayerToName(playerController.gameObject.layer);
            string objectLayer = LayerMask.LayerToName(colliders[i].gameObject.layer);
            if (colliders[i].tag == "AttackCollider" || colliders[i].tag == "StrongAttackCollider" || colliders[i].tag == "RushAttackCollider")
            {
                // Check if same game object
                if (!objectLayer.Contains(AILayer))
                {
                    attackClose = true;
                    break;
                }
            }
        }

        return attackClose;
    }

    /// <summary>
    /// True only while the enemy is active and its base animator layer (index 0) is in one of six
    /// named attack states.
    /// </summary>
    protected bool IsEnemyAttacking()
    {
        GameObject enemy = playerController.getEnemy();
        Animator enemyAnimator = enemy.GetComponent<Animator>();
        bool enemyAttacking = false;
        if (enemy.activeSelf)
        {
            if (enemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("Attack1"))
            {
                enemyAttacking = true;
            }
            else if (enemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
            {
                enemyAttacking = true;
            }
            else if (enemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("Attack3"))
            {
                enemyAttacking = true;
            }
            else if (enemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("AttackForward"))
            {
                enemyAttacking = true;
            }
            else if (enemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("AttackUp"))
            {
                enemyAttacking = true;
            }
            else if (enemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("AttackDown"))
            {
                enemyAttacking = true;
            }
        }

        return enemyAttacking;
    }

    // Determines if enemy was hit
    protected bool IsEnemyHit()
    {
        GameObject enemy = playerController.getEnemy();
        Animator enemyAnimator = enemy.GetComponent<Animator>();
        // Reads the enemy animator's Hit parameter directly.
        return enemyAnimator.GetBool("Hit");
    }

    /// <summary>
    /// Steers toward the enemy using the 0 to 360 angle from AngleBetweenVector2, where 180 is
    /// straight right, 270 straight up and 90 straight down. Example: an enemy at offset (1,1)
    /// gives 225, so horizontal is 1 and vertical is 1. At exactly 90 or 270, horizontal stays 0.
    /// </summary>
    protected void MoveForwardToEnemy()
    {
        GameObject enemy = playerController.getEnemy();
        Transform playerTransform = playerController.transform;

        // Compute the angle from the player to the enemy
        int angle = (int)AngleBetweenVector2(playerTransform.position, enemy.transform.position);

        float horizontal = 0, vertical = 0;

        // For straight left and right
        if (angle > 270 || (angle >= 0 && angle < 90))
        {
            horizontal = -1;            
        }
        if (angle > 90 && angle < 270)
        {
            horizontal = 1;
        }
        if (angle > 0 && angle < 180)
        {
            vertical = -1;
        }
        if (angle > 180)
        {
            vertical = 1;
        }

        gameInputs.horizontal = horizontal;
        gameInputs.vertical = vertical;
    }

    /// <summary>
    /// Mirrors MoveForwardToEnemy with every sign flipped, so the same angle moves the fighter
    /// away. An angle of 225 yields horizontal -1 and vertical -1.
    /// </summary>
    protected void MoveBackwardToEnemy()
    {
        GameObject enemy = playerController.getEnemy();
        Transform playerTransform = playerController.transform;

        // Compute the angle from the player to the enemy
        int angle = (int)AngleBetweenVector2(playerTransform.position, enemy.transform.position);

        float horizontal = 0, vertical = 0;

        // For straight left and right
        if (angle > 270 || (angle >= 0 && angle < 90))
        {
            horizontal = 1;
        }
        if (angle > 90 && angle < 270)
        {
            horizontal = -1;
        }
        if (angle > 0 && angle < 180)
        {
            vertical = 1;
        }
        if (angle > 180)
        {
            vertical = -1;
        }

        gameInputs.horizontal = horizontal;
        gameInputs.vertical = vertical;
    }

    /// <summary>
    /// Vector2.Angle is unsigned (0 to 180), so the y comparison adds a minus sign for targets
    /// below, and adding 180 shifts the range to 0 to 360. Traces: a target to the right gives
    /// 0+180=180, one above gives 90+180=270, one below gives -90+180=90.
    /// </summary>
    protected float AngleBetweenVector2(Vector2 vec1, Vector2 vec2)
    {
        Vector2 diference = vec2 - vec1;
        float sign = (vec2.y < vec1.y) ? -1.0f : 1.0f;
        float result = Vector2.Angle(Vector2.right, diference) * sign;
        result += 180;
        return result;
    }

    public void ResetInputs()
    {
        gameInputs.ResetInputs();
    }

    /// <summary>
    /// Forwards only the per-tick combat fields; dash, changeTarget and transformation go through
    /// SetUpdateInputs instead.
    /// </summary>
    public void SetInputs()
    {
        // Set inputs in player controller
        playerController.SetInputs(gameInputs.attack, gameInputs.energy, gameInputs.special, gameInputs.charge, gameInputs.guard, gameInputs.horizontal, gameInputs.vertical);
    }

    public void SetUpdateInputs()
    {
        // Set inputs in player controller
        playerController.SetUpdateInputs(gameInputs.dash, gameInputs.changeTarget, gameInputs.transformation);
    }

    /// <summary>
    /// Triggers only outside Story mode, when a next form is set, health is under half and ki is
    /// exactly full. For example, 40% health with full ki transforms, but 40% health with 99% ki
    /// does not.
    /// </summary>
    protected bool CheckForTransformation()
    {
        bool transformed = false;
        if (playerController.nextTransformation != string.Empty && SceneController.mode != "Story")
        {
            float health = playerController.health / playerController.totalHealth;
            if (health < 0.5f && playerController.ki == playerController.totalKi)
            {
                gameInputs.transformation = true;
                transformed = true;
            }
        }

        return transformed;
    }
}
