/*
 * A serializable entry pairing a name and a prefab with a damage multiplier.
 */
using UnityEngine;

[System.Serializable]
public class LevelElement
{
	public GameObject prefab1;
	public float damageMultiplyer;
	public string name;
}
