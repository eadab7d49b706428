/// <summary>
/// Where the player is in the game; read by the launcher's __Game__ and the hot-fix Game.
/// Login (0) is the state before entering a server.
/// </summary>
public enum GameState
{
    Login,
    Loading_SystemUI,
    Running,
    // the loaded, running game as the in-game screens name it (server switch: Game, language switch: MainCity, settings logout: Lobby)
    Game = Running,
    MainCity = Running,
    Lobby = Running,
    Task,
    BATTLE
}
