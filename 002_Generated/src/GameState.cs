/// <summary>
/// Where the player is in the game; read by the launcher's __Game__ and the hot-fix Game.
/// Lobby (0) is the state before entering a server.
/// </summary>
public enum GameState
{
    Lobby,
    Loading_SystemUI,
    Running,
    Game,
    MainCity,
    Task,
    BATTLE
}
