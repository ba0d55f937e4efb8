// Stand-in for the Google Mobile Ads SDK: ads load at once.
using System;

namespace GoogleMobileAds.Api;

public class AdRequest {
    public class Builder { public AdRequest Build() { return new AdRequest(); } }
}

public class Reward : EventArgs { }
public enum AdSize { SmartBanner }
public enum AdPosition { Bottom }

public class Ad {
    protected bool loaded;
    public event EventHandler OnAdClosed;
    public bool IsLoaded() { return loaded; }
    protected void Closed() { OnAdClosed(this, EventArgs.Empty); }
}

public class InterstitialAd : Ad {
    public static InterstitialAd OnScreen;
    public InterstitialAd(string adUnitId) { }
    public void LoadAd(AdRequest request) { loaded = true; }

    public void Show() {
        loaded = false;
        OnScreen = this;
        Console.WriteLine("interstitial ad on screen");
    }

    public void Close() {
        OnScreen = null;
        Closed();
    }
}

public class RewardBasedVideoAd : Ad {
    public static readonly RewardBasedVideoAd Instance = new();
    public event EventHandler<Reward> OnAdRewarded;
    public void LoadAd(AdRequest request, string adUnitId) { loaded = true; }

    /// <summary>
    /// Raises OnAdRewarded and then OnAdClosed inside Show, as if the video was watched. The real
    /// SDK raises these later, after the user acts.
    /// </summary>
    public void Show() {
        loaded = false;
        Console.WriteLine("rewarded video watched to its end");
        OnAdRewarded(this, new Reward());
        Closed();
    }
}

public class BannerView {
    public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
    public void LoadAd(AdRequest request) { }
    public void Show() { Console.WriteLine("banner ad at the bottom"); }
}
