/// <summary>
/// A serializable class that declares no fields or members.
/// </summary>
[System.Serializable]
public class TerrainSettings
{
}
