/// <summary>
/// A serializable record naming one character of a level's side.
/// </summary>
[System.Serializable]
public class CharacterProperties
{
	public string name;
}
