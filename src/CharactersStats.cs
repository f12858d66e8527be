/*
 * A fixed table from character name to CharacterStats, filled once by the static constructor
 * before its first use.
 */
using System.Collections;

/// <summary>
/// Static lookup from a character's name to its stats; an unknown name gives null.
/// </summary>
public class CharactersStats
{
	static CharactersStats()
	{
		Hashtable hashtable = new Hashtable();
		// CoolerCore starts with three times the health of the others, 3000 against 1000, and the
		// Saibamen with half.
		hashtable.Add("CoolerCore", new CharacterStats(3000, 100, 20, 30, 100));
		hashtable.Add("GohanKid", new CharacterStats(1000, 100, 20, 30, 100));
		hashtable.Add("GokuNormal", new CharacterStats(1000, 100, 20, 30, 100));
		hashtable.Add("Piccolo1", new CharacterStats(1000, 100, 20, 30, 100));
		hashtable.Add("Saibaman", new CharacterStats(500, 100, 20, 30, 100));
		hashtable.Add("SaibamanBio", new CharacterStats(500, 100, 20, 30, 100));
		CharactersStats.characterStats = hashtable;
	}

	public static Hashtable characterStats;

	public static CharacterStats GetCharacterStatsByName(string characterName)
	{
		// A missing key gives null from the Hashtable, and casting null gives null rather than
		// throwing.
		return (CharacterStats) characterStats[characterName];
	}
}
