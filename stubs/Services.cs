// Plain stand-ins for the ad, analytics and app-store billing services, which are not rebuilt: ads
// and analytics only print what they are asked, and the store answers unpaid.
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition
{
    TopLeft
}

public static class MoPubAds
{
    public static string _bannerAdUnitId = "banner";
    public static string _interstitialOnSelectionId = "interstitial-selection";
    public static string _interstitialOnGpEndId = "interstitial-gameplay-end";

    public static void initBanner(string adUnitId, MoPubAdPosition position)
    {
        Debug.Log("ad: init banner " + adUnitId + " " + position);
    }

    public static void loadAd(string adUnitId)
    {
        Debug.Log("ad: load " + adUnitId);
    }

    public static void showBanner()
    {
        Debug.Log("ad: show banner");
    }

    public static void showAd(string adUnitId)
    {
        Debug.Log("ad: show " + adUnitId);
    }
}

public enum GameAnalytics_Views
{
    ViewMain,
    ViewLevel,
    VIEW_CharatcerSelect,
    WeaponSelection
}

public class GoogleAnalytics
{
    public static GoogleAnalytics instance = new GoogleAnalytics();

    public void SendlogForView(GameAnalytics_Views view)
    {
        Debug.Log("analytics: view " + view);
    }
}

/// <summary>
/// The store's billing. Nothing is paid unless a test marks it so.
/// </summary>
public static class StoreBilling
{
    private static readonly HashSet<string> paid = new HashSet<string>();

    // For tests only.
    public static void MarkPaid(string productId)
    {
        paid.Add(productId);
    }

    public static void Clear()
    {
        paid.Clear();
    }

    // True only for a product that is paid.
    public static bool Purchase(string productId)
    {
        Debug.Log("store: purchase " + productId + (paid.Contains(productId) ? " paid" : " unpaid"));
        return paid.Contains(productId);
    }

    public static string[] Restore()
    {
        Debug.Log("store: restore");
        return new List<string>(paid).ToArray();
    }
}
