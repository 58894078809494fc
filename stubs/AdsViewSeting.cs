// Stand-in for the game's ad service, which is not rebuilt: it only records whether ads show.
public class AdsViewSeting
{
    public static AdsViewSeting Instance { get; } = new AdsViewSeting();

    public bool blView { get; private set; } = true;

    public void adsView() { blView = true; }

    public void adsDontView() { blView = false; }
}
