/// <summary>
/// Button locks: a handler sets its flag false while it runs and true when buttons are released.
/// </summary>
public class BtnActController
{
    public static bool AppButtonFlg;
    public static bool GameButtonFlg;
}
