
/// <summary>
/// Static game state that the scripts and the host's set command share.
/// </summary>
public static class ApplicationData {
	public static int gameScro;
	public static int gameState;
	public static int level;
	public static bool wait;
}
