// Stand-in for the Google Mobile Ads SDK: ads load at once.
using System;

namespace GoogleMobileAds.Api;

public class AdRequest {
    public class Builder { public AdRequest Build() { return new AdRequest(); } }
}

public class Reward : EventArgs { }
public enum AdSize { SmartBanner }
public enum AdPosition { Bottom }

public class InterstitialAd {
    public static InterstitialAd OnScreen;
    private bool loaded;
    public event EventHandler OnAdClosed;
    public InterstitialAd(string adUnitId) { }
    public void LoadAd(AdRequest request) { loaded = true; }
    public bool IsLoaded() { return loaded; }

    public void Show() {
        loaded = false;
        OnScreen = this;
        Console.WriteLine("interstitial ad on screen");
    }

    public void Close() {
        OnScreen = null;
        OnAdClosed(this, EventArgs.Empty);
    }
}

public class RewardBasedVideoAd {
    public static readonly RewardBasedVideoAd Instance = new();
    private bool loaded;
    public event EventHandler<Reward> OnAdRewarded;
    public event EventHandler OnAdClosed;
    public void LoadAd(AdRequest request, string adUnitId) { loaded = true; }
    public bool IsLoaded() { return loaded; }

    public void Show() {
        loaded = false;
        Console.WriteLine("rewarded video watched to its end");
        OnAdRewarded(this, new Reward());
        OnAdClosed(this, EventArgs.Empty);
    }
}

public class BannerView {
    public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
    public void LoadAd(AdRequest request) { }
    public void Show() { Console.WriteLine("banner ad at the bottom"); }
}
