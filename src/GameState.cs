/// <summary>
/// The three screens that UIManager.ChangeGameState switches between: start menu, running round and
/// end results.
/// </summary>
public enum GameState
{
	START = 0,
	GAME = 1,
	END = 2
}
