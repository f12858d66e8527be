/// <summary>
/// What the menus chose: the game mode and the level to play.
/// </summary>
public static class SceneController {

	public static string mode;
	public static Level level;
}
