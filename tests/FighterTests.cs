/*
 * Exercises fighter combat in the static engine scene: landing, guarded and countered hits, a
 * launch followed by a teleport attack, ki costs and charging, and the aggressive computer
 * strategy's approach, targeting and transforming. Each test clears the scene, builds fighters
 * with Fighter, links each to its target with FindEnemy, holds buttons with SetInputs and advances
 * time with Frames. The inputs stay held across frames until SetInputs is called again. Attack,
 * guard, strong-hit, teleport and transform counters on PlayerController are what the assertions
 * read.
 */
using UnityEngine;
using Xunit;

public class FighterTests {

	/// <summary>
	/// Builds the fighter on the ground at x and prepares it the same way in every test. The human
	/// flag is what the targeting test uses to mark a player-controlled fighter.
	/// </summary>
	static PlayerController Fighter(string name, float x, bool human = false) {
		PlayerController fighter = Scenes.Fighter(name, new Vector3(x, 0, 0), null, human).GetComponent<PlayerController>();
		fighter.InitializePlayer();
		TutorialSceneManager.SetCharacterProperties(fighter.gameObject);
		return fighter;
	}

	static void Frames(int count) {
		for (int i = 0; i < count; i++) {
			// Each frame advances by Program.FRAME_TIME, so a count of frames stands for a fixed
			// span of game time.
			Engine.Frame(Program.FRAME_TIME);
		}
	}

	static float Distance(PlayerController a, PlayerController b) {
		return Vector2.Distance(a.transform.position, b.transform.position);
	}

	[Theory]
	[InlineData(false, false, 0, 0, 980, 1000)]
	[InlineData(true, false, 1, 0, 1000, 1000)]
	// The countering defender's own combo hit lands too.
	[InlineData(true, true, 0, 1, 1000, 960)]
	public void AHitLandsIsBlockedOrIsCountered(bool guard, bool attack, int guards, int counters, float defenderHealth, float attackerHealth) {
		// The fighters stand 1.5 apart. Without guard, the hit lands: the defender drops from 1000
		// to 980, one attack counts and Hit is set. Guarding blocks it with no damage. Guarding
		// while attacking counters, leaving the defender at 1000 and the attacker at 960.
		Engine.Clear();
		PlayerController attacker = Fighter("GohanKid", 0);
		PlayerController defender = Fighter("Piccolo1", 1.5f);
		attacker.FindEnemy();
		defender.FindEnemy();
		attacker.SetInputs(true, false, false, false, false, 0, 0);
		defender.SetInputs(attack, false, false, false, guard, 0, 0);
		Frames(1);
		Assert.Equal(guards, defender.GetGuardCount());
		Assert.Equal(counters, defender.GetCounterCount());
		Assert.Equal(defenderHealth, defender.health);
		Assert.Equal(attackerHealth, attacker.health);
		// An attack counts only when it lands; a guarded or countered one leaves the count at 0.
		Assert.Equal(guards + counters == 0 ? 1 : 0, attacker.GetAttackCount());
		Assert.Equal(guards + counters == 0, defender.GetComponent<Animator>().GetBool("Hit"));
	}

	[Fact]
	public void ALandedLaunchAllowsOneTeleportAttackFromAnyDistance() {
		Engine.Clear();
		PlayerController attacker = Fighter("GohanKid", 0);
		PlayerController defender = Fighter("Piccolo1", 1.5f);
		attacker.FindEnemy();
		// A last argument of 1 makes this attack a launch, counted as a strong hit and leaving
		// Followup set.
		attacker.SetInputs(true, false, false, false, false, 0, 1);
		Frames(1);
		Assert.Equal(1, attacker.GetStrongHitCount());
		Assert.True(attacker.GetComponent<Animator>().GetBool("Followup"));

		// Moved 20 units away, the next attack teleports the attacker to within one unit of the
		// defender. It counts as a teleport, not an attack, and clears Followup, so only one
		// follow-up is allowed.
		attacker.transform.position = new Vector3(-20, 0, 0);
		attacker.SetInputs(true, false, false, false, false, 0, 0);
		Frames(20);
		Assert.Equal(1, attacker.GetTeleportCount());
		Assert.Equal(1, Distance(attacker, defender), 3);
		Assert.False(attacker.GetComponent<Animator>().GetBool("Followup"));
		Assert.Equal(0, attacker.GetAttackCount());
	}

	[Fact]
	public void KiLimitsSpecialsAndCharging() {
		Engine.Clear();
		PlayerController attacker = Fighter("GohanKid", 0);
		PlayerController defender = Fighter("Piccolo1", 10);
		attacker.FindEnemy();
		// With 20 ki the special attack input does nothing: no special counts, no ki is spent and
		// the defender 10 units away keeps 1000 health. The charge input then fills ki up to
		// totalKi and no further.
		attacker.ki = 20;
		attacker.SetInputs(false, false, true, false, false, 0, 0);
		Frames(1);
		Assert.Equal(0, attacker.GetSpecialAttackCount());
		Assert.Equal(20, attacker.ki);
		Assert.Equal(1000, defender.health);

		attacker.SetInputs(false, false, false, true, false, 0, 0);
		Frames(100);
		Assert.Equal(attacker.totalKi, attacker.ki);
	}

	static void Computer(PlayerController fighter, AIPlayer strategy) {
		AIPlayerController aiController = fighter.gameObject.AddComponent<AIPlayerController>();
		aiController.SetStrategy(strategy);
		aiController.Active = true;
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AggressiveOpponentChargesWhenFarThenClosesInAndAttacks(bool givenItsFighter) {
		Engine.Clear();
		// Fixing the seed makes the strategy's random choices repeat from run to run.
		Random.InitState(3);
		PlayerController player = Fighter("GohanKid", 0);
		PlayerController computer = Fighter("Piccolo1", 12);
		computer.ki = 40;
		// Runs once with the strategy built around its fighter and once built without one, and
		// expects the same behaviour from both.
		Computer(computer, givenItsFighter ? new AIPlayerAggressiveSuperArmor(computer) : new AIPlayerAggressiveSuperArmor());
		// With no enemy yet it waits.
		Frames(1);
		player.FindEnemy();
		computer.FindEnemy();
		// Over half its ki, it goes on charging where it stands until full.
		Frames(40);
		Assert.True(computer.ki > 70);
		Assert.Equal(12, computer.transform.position.x);
		Frames(100);
		Assert.True(computer.transform.position.x < 12);
		// Waits up to 500 further frames for the first attack, then checks it came from close
		// range and hurt the player.
		for (int i = 0; i < 500 && computer.GetAttackCount() == 0; i++) {
			Frames(1);
		}
		Assert.True(Distance(player, computer) < 1.5f);
		Assert.True(computer.GetAttackCount() > 0);
		Assert.True(player.health < 1000);
	}

	[Fact]
	public void AggressiveOpponentLeavesAHumanTargetAndTransformsOutsideStoryMode() {
		Engine.Clear();
		PlayerController human = Fighter("GohanKid", 0, true);
		PlayerController computer = Fighter("Piccolo1", 1);
		PlayerController other = Fighter("Saibaman", 5);
		computer.FindEnemy();
		human.FindEnemy();
		other.FindEnemy();
		Computer(computer, new AIPlayerAggressiveSuperArmor());
		Frames(2);
		// With a human fighter at 1 and a non-human one at 5, the strategy switches its target to
		// the non-human fighter within two frames.
		Assert.Same(other.gameObject, computer.getEnemy());

		// With a next transformation named and health lowered, it transforms in Arcade mode but
		// not in Story mode.
		computer.nextTransformation = "Piccolo2";
		computer.health = 400;
		SceneController.mode = "Story";
		Frames(3);
		Assert.Equal(0, computer.GetTransformCount());
		SceneController.mode = "Arcade";
		Frames(3);
		Assert.True(computer.GetTransformCount() > 0);
	}
}
