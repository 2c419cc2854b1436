/// <summary>
/// Build indexes of the scenes.
/// </summary>
public enum Scenes
{
	MENU = Config.MenuLevelIndex,
	GAME = Config.GameLevelIndex
}
