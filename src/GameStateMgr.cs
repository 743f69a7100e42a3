/*
 * Holds the game's current phase. It starts as normal, the enum default, and the two methods move
 * it to login or enter.
 */
using Galsaro;

public class GameStateMgr : Singleton<GameStateMgr>
{
    public enum GameState
    {
        normal,
        login,
        enter,
    }

    private GameState _gameState;
    public GameState CurrentGameState { get { return _gameState; } }

    public void GameLogin()
    {
        _gameState = GameState.login;
    }

    public void GameEnter()
    {
        _gameState = GameState.enter;
    }
}
