// Stand-in for the mobile ads plugin (an ad service is not rebuilt): a banner is always
// available, and showing one prints a line.
public enum BannerPosition
{
    BOTTOM
}

public enum BannerType
{
    SmartBanner
}

public class Advertisements
{
    public static readonly Advertisements Instance = new Advertisements();

    public bool IsBannerAvailable()
    {
        return true;
    }

    public void ShowBanner(BannerPosition position, BannerType type)
    {
        System.Console.WriteLine("[banner] " + type + " at " + position);
    }
}
