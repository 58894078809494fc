/// <summary>
/// Manager of the game's scene; GamePlayFlg marks that it exists.
/// </summary>
public class GameMain : GameManager
{
    /// <summary>
    /// The main loop runs while true.
    /// </summary>
    public static bool GameMainFlg;

    protected override void Game_IStart()
    {
        GamePlayFlg = true;
    }

    private void OnDestroy()
    {
        GamePlayFlg = false;
    }
}
