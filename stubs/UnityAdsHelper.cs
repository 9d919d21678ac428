// Plain stand-in for the ad service's helper: it shows no ad.
public static class UnityAdsHelper
{
    public static void ShowAd()
    {
    }
}
