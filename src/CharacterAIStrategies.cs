/*
 * Builds a fixed lookup from character keys to AI strategy name strings and publishes it through
 * one static field. The static constructor fills a non-generic Hashtable entry by entry and only
 * then stores it in aiStrategies, so the field never holds a partly filled table. Callers look a
 * character up by its exact key and get back an object that they must cast to string; this code
 * itself never interprets those strings. There is no other state and no method, so all the
 * behaviour comes from the constructor's single run.
 */
using System.Collections;

/// <summary>
/// Holds only static data. An instance of this class carries no members of its own, so every use
/// goes through the static field.
/// </summary>
public class CharacterAIStrategies
{
	/// <summary>
	/// The runtime runs this once, before the first access to aiStrategies. If any Add below
	/// throws, the type fails to initialize and every later access to the field throws
	/// TypeInitializationException, so one bad entry disables the whole table.
	/// </summary>
	static CharacterAIStrategies()
	{
		// A Hashtable built with its default comparer uses string equality and hashing for these
		// keys, so lookups are case-sensitive and exact: "gokunormal" does not find "GokuNormal".
		// The indexer returns null for a key that is absent instead of throwing, so callers must
		// handle null for characters that are not listed.
		Hashtable hashtable = new Hashtable();
		// Add is used instead of the indexer, so a repeated key throws at startup instead of
		// silently overwriting the earlier entry. Watch the word order in the values:
		// "AIPlayerSpecialAttackNormal" here and "AIPlayerAttackSpecialNormal" for Android18 are
		// different strings.
		hashtable.Add("Android13", "AIPlayerSpecialAttackNormal");
		hashtable.Add("Android13Super", "AIPlayerAttackNormal");
		hashtable.Add("Android14", "AIPlayerAttackNormal");
		hashtable.Add("Android15", "AIPlayerSpecialAttackNormal");
		hashtable.Add("Android16", "AIPlayerAttackNormal");
		hashtable.Add("Android17", "AIPlayerAttackNormal");
		hashtable.Add("Android18", "AIPlayerAttackSpecialNormal");
		hashtable.Add("Android19", "AIPlayerAttackAbsorbEnergyNormal");
		hashtable.Add("Android20", "AIPlayerAttackAbsorbEnergyNormal");
		hashtable.Add("Appule", "AIPlayerEnergyNormal");
		hashtable.Add("Bardock", "AIPlayerAttackNormal");
		hashtable.Add("BardockSS", "AIPlayerAttackNormal");
		hashtable.Add("BardockSuper", "AIPlayerAttackNormal");
		hashtable.Add("Bergamo", "AIPlayerAttackNormal");
		hashtable.Add("Bido", "AIPlayerSpecialAttackNormal");
		hashtable.Add("Bojack", "AIPlayerSpecialAttackNormal");
		hashtable.Add("Bojack2", "AIPlayerAttackNormal");
		hashtable.Add("Broly", "AIPlayerAttackNormal");
		hashtable.Add("Broly2", "AIPlayerAttackNormal");
		hashtable.Add("Bujin", "AIPlayerSpecialAttackNormal");
		hashtable.Add("Burter", "AIPlayerEnergyNormal");
		hashtable.Add("BuuFat", "AIPlayerAttackNormal");
		hashtable.Add("BuuSuper", "AIPlayerAttackNormal");
		hashtable.Add("BuuSuperGohan", "AIPlayerAttackNormal");
		hashtable.Add("Cabba", "AIPlayerAttackNormal");
		hashtable.Add("Cabba1", "AIPlayerAttackNormal");
		hashtable.Add("Cell", "AIPlayerSpecialAttackNormal");
		hashtable.Add("Cell2", "AIPlayerAttackNormal");
		hashtable.Add("Cell3", "AIPlayerAttackNormal");
		hashtable.Add("Cell4", "AIPlayerAttackSpecialNormal");
		hashtable.Add("CellJr", "AIPlayerEnergyNormal");
		hashtable.Add("Chilled", "AIPlayerEnergyNormal");
		hashtable.Add("Cooler", "AIPlayerAttackNormal");
		hashtable.Add("Cooler2", "AIPlayerAttackNormal");
		// Values need not be unique. CoolerCore shares "AIPlayerOozaru" with Oozaru and
		// OozaruBardock, so a change to what that string selects affects all three keys.
		hashtable.Add("CoolerCore", "AIPlayerOozaru");
		hashtable.Add("CoolerMetal", "AIPlayerSpecialAttackNormal");
		hashtable.Add("Dabura", "AIPlayerSpecialAttackNormal");
		hashtable.Add("Dodoria", "AIPlayerAttackNormal");
		hashtable.Add("Erbito", "AIPlayerSpecialAttackNormal");
		hashtable.Add("Erbito1", "AIPlayerAttackNormal");
		hashtable.Add("Fasha", "AIPlayerAttackSpecialNormal");
		hashtable.Add("Frieza", "AIPlayerAttackSpecialNormal");
		hashtable.Add("Frieza2", "AIPlayerAttackSpecialNormal");
		hashtable.Add("Frieza3", "AIPlayerSpecialAttackNormal");
		hashtable.Add("Frieza4", "AIPlayerAttackSpecialNormal");
		hashtable.Add("Frieza5", "AIPlayerAttackNormal");
		hashtable.Add("Frieza6", "AIPlayerAttackSpecialNormal");
		hashtable.Add("FriezaMecha", "AIPlayerAttackNormal");
		hashtable.Add("Garlick", "AIPlayerAttackSpecialNormal");
		hashtable.Add("Garlick2", "AIPlayerAttackNormal");
		hashtable.Add("GarlickSoldier", "AIPlayerAttackNormal");
		hashtable.Add("GarlickSoldier2", "AIPlayerAttackNormal");
		hashtable.Add("Gine", "AIPlayerSpecialAttackNormal");
		// Ginyu, Saibaman and SaibamanBio all map to the same
		// "AIPlayerAttackNormalSpecialLowHealth" string. This is the only value in the table that
		// names a health condition.
		hashtable.Add("Ginyu", "AIPlayerAttackNormalSpecialLowHealth");
		hashtable.Add("Gogeta", "AIPlayerAttackSpecial");
		hashtable.Add("Gogeta1", "AIPlayerAttackSpecial");
		hashtable.Add("Gogeta5", "AIPlayerAttackSpecial");
		hashtable.Add("GohanAdult3", "AIPlayerAttackNormal");
		hashtable.Add("GohanAdultAlt5", "AIPlayerAttack");
		hashtable.Add("GohanChildAlt", "AIPlayerAttackSpecialNormal");
		hashtable.Add("GohanChildAltSS", "AIPlayerAttackSpecialNormal");
		hashtable.Add("GohanChildAltSS2", "AIPlayerAttackSpecialNormal");
		hashtable.Add("GohanChildAltSSG", "AIPlayerSpecialAttackNormal");
		hashtable.Add("GohanChildNormal", "AIPlayerAttackSpecialNormal");
		hashtable.Add("GohanChildSS", "AIPlayerAttackSpecialNormal");
		hashtable.Add("GohanChildSS2", "AIPlayerAttackSpecialNormal");
		hashtable.Add("GohanFuture", "AIPlayerAttackSpecialNormal");
		hashtable.Add("GohanFutureSS", "AIPlayerAttackSpecialNormal");
		hashtable.Add("GohanKid", "AIPlayerAttackSpecialNormal");
		hashtable.Add("GohanKidNamek", "AIPlayerAttackSpecialNormal");
		hashtable.Add("GokuAltYardrat", "AIPlayerAttackNormal");
		hashtable.Add("GokuAltYardratSS", "AIPlayerEnergyAttackNormal");
		hashtable.Add("GokuDamaged", "AIPlayerAttackNormal");
		hashtable.Add("GokuDamaged2", "AIPlayerAttackNormal");
		hashtable.Add("GokuDamaged4", "AIPlayerAttackNormal");
		hashtable.Add("GokuGT", "AIPlayerAttackNormal");
		hashtable.Add("GokuGT1", "AIPlayerSpecialAttackNormal");
		hashtable.Add("GokuGTSS4", "AIPlayerAttackNormal");
		hashtable.Add("GokuKid", "AIPlayerAttackSpecialNormal");
		hashtable.Add("GokuNormal", "AIPlayerAttackNormal");
		hashtable.Add("GokuSS", "AIPlayerAttackNormal");
		hashtable.Add("GokuSS2", "AIPlayerSpecialAttackNormal");
		hashtable.Add("GokuVortexNormal", "AIPlayerAttackNormal");
		hashtable.Add("GokuVortexSS", "AIPlayerSpecialAttackNormal");
		hashtable.Add("GokuVortexSS2", "AIPlayerAttackNormal");
		hashtable.Add("GokuVortexSS3", "AIPlayerAttackNormal");
		hashtable.Add("GotenChild", "AIPlayerAttackNormal");
		hashtable.Add("GotenChild1", "AIPlayerAttackNormal");
		// These GokuVortexAlt keys break the alphabetical run of the list. Hashtable does not keep
		// insertion order, so where an entry sits in this list has no effect on lookups or on
		// enumeration order.
		hashtable.Add("GokuVortexAltDamaged", "AIPlayerAttackNormal");
		hashtable.Add("GokuVortexAltDamagedKaioken", "AIPlayerAttackNormal");
		hashtable.Add("GokuVortexAltDamagedSS", "AIPlayerAttackNormal");
		hashtable.Add("GokuVortexAltDamagedSSB", "AIPlayerAttackNormal");
		hashtable.Add("Guldo", "AIPlayerAttackSpecialNormal");
		hashtable.Add("Jeice", "AIPlayerAttackSpecialNormal");
		hashtable.Add("Jiren", "AIPlayerAttackNormal");
		hashtable.Add("Kami", "AIPlayerSpecialAttackNormal");
		hashtable.Add("Kamyn", "AIPlayerEnergyAttackNormal");
		hashtable.Add("Kanassian", "AIPlayerAttackSpecialNormal");
		hashtable.Add("Kanba", "AIPlayerAttackNormal");
		hashtable.Add("KingCold", "AIPlayerSpecialAttackNormal");
		hashtable.Add("KingVegeta", "AIPlayerEnergyAttack");
		hashtable.Add("Kogu", "AIPlayerEnergyAttackClose");
		hashtable.Add("Krillin", "AIPlayerEnergyAttack");
		hashtable.Add("Nappa", "AIPlayerAttackNormal");
		hashtable.Add("Oozaru", "AIPlayerOozaru");
		hashtable.Add("OozaruBardock", "AIPlayerOozaru");
		hashtable.Add("Oren", "AIPlayerAttackSpecialNormal");
		hashtable.Add("Paragus", "AIPlayerAttackNormal");
		hashtable.Add("Piccolo", "AIPlayerAttackSpecialNormal");
		hashtable.Add("Piccolo1", "AIPlayerAttackSpecialNormal");
		hashtable.Add("Popo", "AIPlayerSpecialAttackNormal");
		hashtable.Add("Pui", "AIPlayerEnergyNormal");
		hashtable.Add("Raditz", "AIPlayerAttackNormal");
		hashtable.Add("Raditz1", "AIPlayerAttackNormal");
		hashtable.Add("Recoome", "AIPlayerAttackSpecialNormal");
		hashtable.Add("Roshi", "AIPlayerAttackSpecialNormal");
		hashtable.Add("Roshi2", "AIPlayerAttackSpecialNormal");
		hashtable.Add("Saibaman", "AIPlayerAttackNormalSpecialLowHealth");
		hashtable.Add("SaibamanBio", "AIPlayerAttackNormalSpecialLowHealth");
		hashtable.Add("Soldier", "AIPlayerEnergyNormal");
		hashtable.Add("Soldier2", "AIPlayerEnergyNormal");
		hashtable.Add("Tien", "AIPlayerAttackSpecialNormal");
		hashtable.Add("TienCell", "AIPlayerSpecialAttackNormal");
		hashtable.Add("Toppo", "AIPlayerAttack");
		hashtable.Add("TrunksAltSaiyan", "AIPlayerAttackNormal");
		hashtable.Add("TrunksAltSaiyanSS", "AIPlayerAttackSpecialNormal");
		// The dot in "TrunksAltSaiyanSS1.5" is ordinary key text and has no meaning to the
		// Hashtable. A lookup must pass the exact string, dot included. VegetaUlswMajin2.5 and
		// VegetaVortexSS1.5 work the same way.
		hashtable.Add("TrunksAltSaiyanSS1.5", "AIPlayerAttackNormal");
		hashtable.Add("TrunksChild", "AIPlayerAttackNormal");
		hashtable.Add("TrunksChild1", "AIPlayerAttackNormal");
		hashtable.Add("TrunksNormal", "AIPlayerAttackSpecialNormal");
		hashtable.Add("TrunksSS", "AIPlayerAttackSpecialNormal");
		hashtable.Add("Turles", "AIPlayerEnergyNormal");
		hashtable.Add("VegetaAltScout", "AIPlayerEnergyNormal");
		hashtable.Add("VegetaGT", "AIPlayerSpecialAttackNormal");
		hashtable.Add("VegetaGT1", "AIPlayerAttackSpecialNormal");
		hashtable.Add("VegetaGT4", "AIPlayerAttackSpecialNormal");
		hashtable.Add("VegetaNormal", "AIPlayerSpecialAttackNormal");
		hashtable.Add("VegetaSS", "AIPlayerEnergyNormal");
		hashtable.Add("VegetaSS2", "AIPlayerSpecialAttackNormal");
		hashtable.Add("VegetaSSGB", "AIPlayerEnergyNormal");
		hashtable.Add("VegetaUlsw", "AIPlayerAttackNormal");
		hashtable.Add("VegetaUlsw5", "AIPlayerAttackNormal");
		hashtable.Add("VegetaUlswMajin", "AIPlayerAttackNormal");
		hashtable.Add("VegetaUlswMajin1", "AIPlayerAttackNormal");
		hashtable.Add("VegetaUlswMajin2", "AIPlayerAttackNormal");
		hashtable.Add("VegetaUlswMajin2.5", "AIPlayerAttackNormal");
		hashtable.Add("VegetaVortexNormal", "AIPlayerAttackNormal");
		hashtable.Add("VegetaVortexSS", "AIPlayerAttackNormal");
		hashtable.Add("VegetaVortexSS1.5", "AIPlayerAttackSpecialNormal");
		hashtable.Add("VegetaVortexSS2", "AIPlayerAttackNormal");
		hashtable.Add("Vegito", "AIPlayerAttackNormal");
		hashtable.Add("Vegito1", "AIPlayerAttackNormal");
		hashtable.Add("Yamcha", "AIPlayerAttackSpecialNormal");
		hashtable.Add("Yamu", "AIPlayerEnergyAttackClose");
		hashtable.Add("Yardrat", "AIPlayerEnergyAttackNormal");
		hashtable.Add("Zamasu", "AIPlayerAttackSpecialNormal");
		hashtable.Add("ZamasuKaio", "AIPlayerSpecialAttackNormal");
		hashtable.Add("Zangya", "AIPlayerAttackSpecialNormal");
		hashtable.Add("Zarbon", "AIPlayerSpecialAttackNormal");
		hashtable.Add("Zarbon1", "AIPlayerSpecialAttackNormal");
		// The field is assigned only after every Add has succeeded. Readers therefore never see a
		// half-built table through aiStrategies.
		CharacterAIStrategies.aiStrategies = hashtable;
	}

	/// <summary>
	/// This field is public, static and not readonly. Any code can add or remove entries, or
	/// replace the reference, and every later reader sees that change. Setting it to null makes
	/// indexer lookups throw NullReferenceException instead of returning null.
	/// </summary>
	public static Hashtable aiStrategies;
}
