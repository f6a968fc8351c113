// Stand-ins for the ad SDKs (Unity Ads, AppLovin, Heyzap, AdMob), not their code: ad services with no
// network. Each prints the ad or banner it shows and keeps it in AdRecord. An interstitial is ready once
// initialized (Unity Ads), preloaded (AppLovin), fetched (Heyzap) or loaded (AdMob); all but Unity Ads
// use it up when shown.
using System;
using System.Collections.Generic;

/// <summary>What the ad stand-ins showed: the network of each interstitial, and the banners up by name.</summary>
public static class AdRecord
{
    public static readonly List<string> shown = new List<string>();
    public static readonly List<string> banners = new List<string>();

    internal static void Show(string network)
    {
        Console.WriteLine(network + " interstitial shown");
        shown.Add(network);
    }

    internal static void Reset()
    {
        shown.Clear();
        banners.Clear();
        UnityEngine.Advertisements.Advertisement.initialized = AppLovin.preloaded = Heyzap.HZInterstitialAd.fetched = admob.Admob.loaded = false;
    }
}

public static class AppLovin
{
    internal static bool preloaded;
    public static void SetSdkKey(string sdkKey) { }
    public static void InitializeSdk() { }
    public static void PreloadInterstitial() => preloaded = true;
    public static bool IsPreloadedInterstitialVideo() => preloaded;

    public static void ShowInterstitial()
    {
        if (preloaded) AdRecord.Show("AppLovin");
        preloaded = false;
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        internal static bool initialized;
        public static void Initialize(string gameId) => initialized = true;
        public static bool IsReady() => initialized;

        public static void Show()
        {
            if (initialized) AdRecord.Show("Unity Ads");
        }
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void Start(string publisherId, int options) { }
    }

    public static class HZInterstitialAd
    {
        internal static bool fetched;
        public static void Fetch() => fetched = true;

        public static void Show()
        {
            if (fetched) AdRecord.Show("Heyzap");
            fetched = false;
        }
    }
}

namespace admob
{
    public class Admob
    {
        static readonly Admob instance = new Admob();
        internal static bool loaded;
        public static Admob Instance() => instance;
        public void initAdmob(string bannerId, string interstitialId) { }
        public void loadInterstitial() => loaded = true;

        public void showInterstitial()
        {
            if (loaded) AdRecord.Show("AdMob");
            loaded = false;
        }

        public void showBannerRelative(AdSize size, int position, int marginY, string name)
        {
            Console.WriteLine($"AdMob banner {name} up ({size.width}x{size.height})");
            if (!AdRecord.banners.Contains(name)) AdRecord.banners.Add(name);
        }

        public void removeBanner(string name)
        {
            if (AdRecord.banners.Remove(name)) Console.WriteLine($"AdMob banner {name} removed");
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        internal int width, height;

        public AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public static class AdPosition
    {
        public const int TOP_LEFT = 0, TOP_CENTER = 1;
    }
}
