/*
 * Holds the settings for one level as serializable fields with no logic, so Unity can store them
 * and edit them inside another asset or component. Header only adds an inspector label. Each Range
 * attribute here limits the inspector slider to 0 through 9. Values assigned from code are not
 * clamped.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class Level
{
    [Header ("Debug menu")]
    public bool hiddenLevel;
    [Range(0,9)]
    public int debugSortLevel;

	public string title;
    public string levelDescription;
    public string levelBriefing;
	public Color backgroundColor;
    [ParametersAttribute("prefab1", "damageMultiplyer", "name")]
    public LevelElement[] units;
    [ParametersAttribute("prefab1", "damageMultiplyer")]
    public LevelElement[] structures;
    public TerrainSettings terrainSettings;
	[Range(0, 9)]
	public int showInCompany;
    [Range(0, 9)]
    public int showInTournament;
    [Range(0, 9)]
    public int showOnSmartTable;

    public int customOrder;
    public int levelId;
    public bool isBonusLevel;
    public string headerType;
    public bool notBuyed;
    public int needTournamentToUnlock;
    public int needLevelToUnlock;
    public int needLvlLevelGroupToUnlock;
    public int customRating;
    public int recomendedGunLevel;
    public List<CharacterProperties> playerCharacters;
    public List<CharacterProperties> enemyCharacters;
    public string stage;
    public string music;
}
