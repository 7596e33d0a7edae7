/*
 * Plays menu jobs that go through ads, the store, analytics and notifications. BootWithoutRecords
 * clears the sent notifications and analytics events after boot, so the checks count only what
 * each test's own steps record. Store purchases are completed with
 * UnityPurchasing.CompletePurchaseForTest rather than through the buy buttons.
 */
using System;
using AMR;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu's jobs that go through the ads, the store, analytics and notifications.</summary>
public class ServiceTests
{
    static UGC Menu { get { return (UGC)Host.Find("UGC"); } }

    static Purchaser Store { get { return (Purchaser)Host.Find("Purchaser"); } }

    /// <summary>
    /// A popup counts as open when its first child is active.
    /// </summary>
    static bool Open(GameObject popup) { return popup.transform.GetChild(0).gameObject.activeSelf; }

    static void BootWithoutRecords()
    {
        Play.Boot();
        NotificationManager.sent.Clear();
        GoogleAnalyticsV3.instance.events.Clear();
    }

    [Fact]
    public void WatchAndEarnPaysFiftyAndTheCoinPopupClosesOnATap()
    {
        BootWithoutRecords();
        Assert.True(Menu.watchAndEarn.GetComponent<Button>().interactable);
        double coins = UGC2.Instance.coin;

        // An empty reply means no command was refused.
        Assert.Equal("", Play.Run("click UGC.WatchAndEarn"));
        Assert.Equal(coins + 50, UGC2.Instance.coin);
        Assert.True(Open(Menu.coin));
        Assert.Equal("coin gained", Menu.canvas.GetComponent<Animator>().state);

        Play.Run("tap backdrop", "wait 0.5");
        Assert.False(Open(Menu.coin));
        Assert.Equal(coins + 50, UGC2.Instance.coin);

        // After a game it pays again, and the ad manager the table calls holds this menu's buttons.
        Play.Run("click UGC.PlayNow", "wait 1", "click GameController.LeaveGame", "wait 1");
        coins = UGC2.Instance.coin;
        Play.Run("click UGC.WatchAndEarn");
        Assert.Equal(coins + 50, UGC2.Instance.coin);
        Assert.Same(Menu.watchAndEarn.GetComponent<Button>(), AdManager.instance.watchAndEarn);
    }

    [Fact]
    public void DoubleDailyBonusPaysTwiceOnceAndRemindsOnlyWithNotificationsOn()
    {
        BootWithoutRecords();
        double coins = UGC2.Instance.coin;

        Assert.Equal("", Play.Run("click UGC.DailyReward", "click UGC.GetDouble", "wait 0.5"));
        // Doubling pays twice dailyRewardAmount, stamps the claim time as now, and schedules one
        // reminder 24 hours ahead.
        Assert.Equal(coins + 2 * UGC2.Instance.dailyRewardAmount, UGC2.Instance.coin);
        Assert.True(DateTime.Now - UGC2.Instance.time < TimeSpan.FromMinutes(1));
        Assert.Equal(TimeSpan.FromHours(24), Assert.Single(NotificationManager.sent).delay);

        // A day later, with notifications off.
        UGC2.Instance.time = UGC2.Instance.time.AddHours(-24);
        coins = UGC2.Instance.coin;
        Assert.Equal("", Play.Run("click UGC.NotifOnOff", "click UGC.DailyReward", "click UGC.GetDouble", "wait 0.5"));
        Assert.Equal(coins + 2 * UGC2.Instance.dailyRewardAmount, UGC2.Instance.coin);
        // Still one reminder, since with notifications off the second claim adds none.
        Assert.Single(NotificationManager.sent);
    }

    [Theory]
    [InlineData("DailyBonus.Claim")]
    [InlineData("UGC.Claim")]
    public void DailyClaimRemindsOnlyWithNotificationsOn(string claim)
    {
        BootWithoutRecords();
        double coins = UGC2.Instance.coin;

        // Runs once for each claim button. With notifications off, a claim pays once, sends no
        // reminder, closes the popup and locks the gift, so a second claim is refused and pays
        // nothing.
        Assert.Equal("", Play.Run("click UGC.NotifOnOff", "click UGC.DailyReward", "click " + claim));
        Assert.Equal(coins + UGC2.Instance.dailyRewardAmount, UGC2.Instance.coin);
        Assert.Empty(NotificationManager.sent);
        Assert.Equal("dailyrewardclose", Menu.canvas.GetComponent<Animator>().state);
        Assert.False(Menu.dailygift.transform.GetChild(1).GetComponent<Button>().interactable);
        Assert.Contains("locked", Play.Run("click UGC.Claim"));
        Assert.Equal(coins + UGC2.Instance.dailyRewardAmount, UGC2.Instance.coin);

        // A day later, with notifications on.
        UGC2.Instance.time = UGC2.Instance.time.AddHours(-24);
        Assert.Equal("", Play.Run("wait 0.5", "click UGC.NotifOnOff", "click UGC.DailyReward", "click " + claim));
        // After the second claim the total is two single rewards, and with notifications back on
        // there is now one 24-hour reminder.
        Assert.Equal(coins + 2 * UGC2.Instance.dailyRewardAmount, UGC2.Instance.coin);
        Assert.Equal(TimeSpan.FromHours(24), Assert.Single(NotificationManager.sent).delay);
    }

    [Fact]
    public void EveryPurchaseAnswersUnpaid()
    {
        BootWithoutRecords();
        Purchaser store = Store;
        double coins = UGC2.Instance.coin;

        // The names are the store's button names as they stand, "Bu5000Gold" included.
        Play.Run("click UGC.openStore", "click Purchaser.Buy1000Gold", "click Purchaser.Bu5000Gold",
            "click Purchaser.Buy15000Gold", "click Purchaser.Buy50000Gold", "click Purchaser.BuyNoAds", "wait 0.5");
        // None of the presses pays: coins stay, noAds stays off, the purchased popup stays shut,
        // and analytics logs the No Ads press but no "Currency / Purchased" event.
        Assert.Equal(coins, UGC2.Instance.coin);
        Assert.False(UGC2.Instance.noAds);
        Assert.False(Open(store.purchased));
        Assert.Contains("Currency / No Ads", GoogleAnalyticsV3.instance.events);
        Assert.DoesNotContain(GoogleAnalyticsV3.instance.events, e => e.StartsWith("Currency / Purchased"));
    }

    [Fact]
    public void CompletedGoldPurchaseAddsCoinsAndOpensThePurchasedPopup()
    {
        BootWithoutRecords();
        double coins = UGC2.Instance.coin;

        // Completes the "gold1000" product directly; after the short wait it adds 1000 coins and
        // the popup shows "+1000".
        UnityPurchasing.CompletePurchaseForTest(Store, "gold1000");
        Play.Run("wait 0.1");
        Assert.Equal(coins + 1000, UGC2.Instance.coin);
        Assert.True(Open(Store.purchased));
        Assert.Equal("+1000", Store.purchased.transform.GetChild(1).GetChild(3).GetComponent<Text>().text);
    }

    [Fact]
    public void CompletedNoAdsPurchaseShowsNoInterstitialAtTheTable()
    {
        BootWithoutRecords();
        // noAds is set as soon as the purchase completes.
        UnityPurchasing.CompletePurchaseForTest(Store, "noads");
        Assert.True(UGC2.Instance.noAds);

        Play.Run("click UGC.PlayNow", "wait 1");
        Assert.NotNull(Host.Find("GameController"));
        // An interstitial is ready at the table, so the missing "Ads / Interstitial Opened" event
        // on leaving comes from noAds, not from a lack of ads.
        Assert.True(AMRSDK.isInterstitialReady());
        Play.Run("click GameController.LeaveGame", "wait 0.5");
        Assert.DoesNotContain("Ads / Interstitial Opened", GoogleAnalyticsV3.instance.events);
    }
}
