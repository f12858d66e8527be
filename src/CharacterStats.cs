/// <summary>
/// A plain record of a character's starting health, ki and the damage of its attack, energy and
/// special moves, set once by the constructor.
/// </summary>
public class CharacterStats
{
	public float health;
	public float ki;
	public float attackDamage;
	public float energyDamage;
	public float specialDamage;

	public CharacterStats(float health, float ki, float attackDamage, float energyDamage, float specialDamage)
	{
		this.health = health;
		this.ki = ki;
		this.attackDamage = attackDamage;
		this.energyDamage = energyDamage;
		this.specialDamage = specialDamage;
	}
}
