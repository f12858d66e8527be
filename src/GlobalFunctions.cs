using UnityEngine;

public static class GlobalFunctions {

	/// <summary>
	/// (left, bottom, right, top) of the "StageLimits" object: its position less and plus half its
	/// scale.
	/// </summary>
	public static Vector4 GetStageLimits() {
		Transform limits = GameObject.Find("StageLimits").transform;
		Vector3 center = limits.position;
		Vector3 half = limits.localScale * 0.5f;
		return new Vector4(center.x - half.x, center.y - half.y, center.x + half.x, center.y + half.y);
	}

	public static void DisplayCharacterIcon(string characterName) {
		GameObject.Find("CharacterIcon").GetComponent<UISprite>().spriteName = characterName;
	}
}
