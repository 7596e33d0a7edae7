/*
 * Plays the main menu through Play's scripted commands (click, type, swipe, tap, slide, key, wait,
 * quit) and checks the shared UGC2 data and the menu's widgets. Each test starts a fresh run with
 * Play.Boot, or with Play.Fresh and Host.Boot. Restart brings the game up again so a test can see
 * what was saved. Values written straight onto Data only reach the widgets after Engine.Frame,
 * which is why many checks follow a frame. Play.Run's reply is checked for "locked" where a press
 * must be refused.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;
using static Play;

/// <summary>The main menu's jobs, played through the scene the start builds: profile, settings, selectors, rooms, popups, daily bonus, rate prompt, level up, slider and counters.</summary>
public class MenuTests
{
    /// <summary>
    /// These are properties, not fields, so each use looks the objects up again; after Restart or a
    /// scene load they refer to the newly built ones.
    /// </summary>
    static UGC Menu { get { return (UGC)Host.Find("UGC"); } }
    static UGC2 Data { get { return UGC2.Instance; } }

    static string Text(string typeName) { return Host.Find(typeName).GetComponent<Text>().text; }
    /// <summary>
    /// The room buttons sit from the third child of the second child onward, and i runs 0 to 3, as
    /// RoomLadderThresholds uses them.
    /// </summary>
    static Button Room(int i) { return Menu.rooms.transform.GetChild(1).GetChild(2 + i).GetComponent<Button>(); }
    static Button Gift { get { return Menu.dailygift.transform.GetChild(1).GetComponent<Button>(); } }

    [Fact]
    public void FirstStartShowsTheDefaults()
    {
        Play.Boot();
        // The 1000 starting coins are shown in short form as "1K" (see CoinShopShortForms).
        Assert.Equal(1000, Data.coin);
        Assert.Equal("1K", Text("CoinShop"));
        Assert.Equal("Username", Menu.user.GetComponent<Text>().text);
        Assert.Equal(1, Data.level);
        Assert.Equal(-135, Host.Find("LevelBar").GetComponent<RectTransform>().localPosition.x);
        Assert.True(Data.isSound && Data.isMusic && Data.isNotif && !Data.fastMode);
        Assert.False(Menu.music.GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void TypedNameIsKeptAfterQuit()
    {
        Play.Boot();
        // The name goes into Data at once; "quit" then Restart proves it came back from the save
        // and not from memory.
        Play.Run("type user Ann");
        Assert.Equal("Ann", Data.userName);
        Play.Run("quit");
        Restart();
        Assert.Equal("Ann", Menu.user.GetComponent<Text>().text);
        Assert.Equal("Ann", Data.userName);
    }

    [Fact]
    public void SettingsFlipAndPersist()
    {
        Play.Boot();
        // Each toggle is pressed once from its default, so all four end inverted, and turning
        // music off mutes the music source.
        Play.Run("click UGC.SoundOnOff", "click UGC.MusicOnOff", "click UGC.NotifOnOff", "click UGC.FastModeOnOff");
        Assert.True(!Data.isSound && !Data.isMusic && !Data.isNotif && Data.fastMode);
        Assert.True(Menu.music.GetComponent<AudioSource>().mute);
        Assert.Equal("sound off", State(Menu.sound_Bg));
        Assert.Equal("fastmode on", State(Menu.fast_bg));
        Restart();
        Assert.True(!Data.isSound && !Data.isMusic && !Data.isNotif && Data.fastMode);
        Assert.Equal("Music Off", State(Menu.music_Bg));
        Assert.Equal("notif off", State(Menu.notif_Bg));
        Assert.True(Menu.music.GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void SwipesAndTapsChooseDeckBackTableAndProfile()
    {
        Play.Boot();
        Play.Run("swipe deck 2", "swipe back 1", "swipe table 3", "swipe profile 4");
        // Swiped pages count from 0 and the stored choices from 1, so "swipe deck 2" gives
        // selectedDeck 3 and "swipe profile 4" gives 5, shown as "avatar 5".
        Assert.Equal(new[] { 3, 2, 4, 5 }, new[] { Data.selectedDeck, Data.selectedBack, Data.selectedTable, Data.selectedProfile });
        Assert.Equal("avatar 5", Menu.playerPic.transform.GetChild(0).GetComponent<Image>().sprite.name);
        // A tap in SelectProfile's leftmost band pages back by three.
        Play.Run("tap 250 300");
        // From page 4, three back is page 1, which stores selectedProfile 2.
        Assert.Equal(2, Data.selectedProfile);
        // A tap pages once, and the +3 band stops short of the last page (11).
        HorizontalScrollSnap pages = Menu.profile.GetComponent<HorizontalScrollSnap>();
        Play.Run("swipe profile 5", "tap 1200 300");
        // From page 5 this tap moves one page on, to 6.
        Assert.Equal(6, pages._currentPage);
        Play.Run("swipe profile 9", "tap 1700 300");
        // From page 9, three on would be page 12, past the last page (11), so the page stays 9.
        Assert.Equal(9, pages._currentPage);
    }

    [Fact]
    public void PlayNowTakesTheStakeAndLoadsTheTable()
    {
        Play.Boot();
        Play.Run("swipe profile 2");
        // "swipe profile 2" makes selectedProfile 3, whose picture is otherAvatars[2]; the three
        // opponents must differ from it and from each other.
        Play.Run("click UGC.PlayNow");
        Assert.Equal("begin", SceneManager.ActiveScene);
        // Play Now stakes 100, so 1000 becomes 900, with bet 100.
        Assert.Equal(900, Data.coin);
        Assert.Equal(100, Data.bet);
        Assert.Equal("Play Now", Data.currentTable);
        Sprite own = Data.otherAvatars[2];
        Sprite[] picked = { Data.player_1, Data.player_2, Data.player_4 };
        Assert.Equal(3, new System.Collections.Generic.HashSet<Sprite>(picked).Count);
        Assert.All(picked, p => Assert.True(p != null && p != own));
    }

    [Fact]
    public void PlayNowBelowHundredCoinsOnlyWarns()
    {
        Play.Boot();
        // 99 is one coin under the 100 stake, so the press only shows the warning: no coins are
        // taken and the scene stays.
        Data.coin = 99;
        Play.Run("click UGC.PlayNow");
        Assert.Equal("coin warning", State(Menu.canvas));
        Assert.Equal(99, Data.coin);
        Assert.Equal("Main menu", SceneManager.ActiveScene);
    }

    [Fact]
    public void RoomTakesItsStakeAndSetsItsTable()
    {
        Play.Boot();
        Data.coin = 3000;
        // The frame lets the room buttons follow the new balance; at 3000 the first three rooms
        // open (see RoomLadderThresholds).
        Engine.Frame();
        Play.Run("click UGC.Blue");
        Assert.Equal("begin", SceneManager.ActiveScene);
        // The Blue room is table 3 with a 2500 stake: 3000 - 2500 leaves 500.
        Assert.Equal(500, Data.coin);
        Assert.Equal(2500, Data.bet);
        Assert.Equal(3, Data.currTable);
        Assert.Equal("Blue Room", Data.currentTable);
    }

    [Fact]
    public void PopupsOpenAndQuitSaves()
    {
        // Play.Fresh gives the data folder, so the test can look for playerInfo.dat there after
        // quitting.
        string data = Play.Fresh();
        Host.Boot();
        foreach (var (button, state) in new[] { ("Rooms", "rooms"), ("HowToPlay", "help_pop_up"), ("Settings", "setting_pop_up"),
            ("Profile", "profile"), ("openStore", "store_pop_up") })
        {
            Play.Run("click UGC." + button);
            Assert.Equal(state, State(Menu.canvas));
        }
        // Escape asks for confirmation first; "don't quit" only closes the question, and "quit"
        // both requests the quit and writes the save file.
        Play.Run("key escape");
        Assert.Equal("areyousure", State(Menu.canvas));
        Play.Run("click UGC.DontQuitGame");
        Assert.Equal("areyousure close", State(Menu.canvas));
        Play.Run("click UGC.QuitGame");
        Assert.True(Application.quitRequested);
        Assert.True(File.Exists(Path.Combine(data, "playerInfo.dat")));
    }

    [Fact]
    public void LevelUpPaysWhatItsPopupShows()
    {
        Play.Boot();
        Data.level = 3;
        // At level 3 the popup shows +30exp and 150 coins, and exactly that is paid: exp 0 to 30
        // and coins 1000 to 1150.
        Play.Run("click UGC.LevelUp");
        Assert.Equal("+30exp", Menu.level.transform.GetChild(1).GetChild(5).GetComponent<Text>().text);
        Assert.Equal("150", Menu.level.transform.GetChild(1).GetChild(6).GetChild(0).GetComponent<Text>().text);
        Assert.Equal((30f, 1150d), (Data.exp, Data.coin));
    }

    [Fact]
    public void ExpRewardsAreKeptAfterQuit()
    {
        Play.Boot();
        Data.givenExpWon = 27;
        Data.givenExpLost = 22;
        // The two rewards are set directly, so only the save and load made by quit and Restart can
        // bring them back.
        Play.Run("quit");
        Restart();
        Assert.Equal((27f, 22f), (Data.givenExpWon, Data.givenExpLost));
    }

    [Fact]
    public void SliderShowsItsValueWithinTheCoinsRange()
    {
        Play.Boot();
        Transform label = Host.Find("SliderText").transform;
        // With the starting 1000 coins the label reads 200, and sliding to 5000 shows 800.
        Assert.Equal("200", label.GetComponent<Text>().text);
        Play.Run("slide 5000");
        Assert.Equal("800", label.GetComponent<Text>().text);
        Data.coin = 10000;
        // The frame lets the slider follow the new 10000 balance before the next slide.
        Engine.Frame();
        Play.Run("slide 7500");
        Assert.Equal("7K", label.GetComponent<Text>().text);
    }

    [Fact]
    public void GiftBoxJumpsUpAndLandsAgain()
    {
        Play.Boot();
        Transform box = Host.Find("jumpingbox").transform;
        for (int jump = 0; jump < 2; jump++)
        {
            // Until runs frames until its condition holds. Two passes of up (-400, scale 0.35) and
            // down (-410, scale 0.3) show that the jump repeats rather than ending after one.
            Play.Until(() => box.position == new Vector3(-817f, -400f, 0f) && box.localScale == new Vector3(0.35f, 0.35f, 0f));
            Play.Until(() => box.position == new Vector3(-817f, -410f, 0f) && box.localScale == new Vector3(0.3f, 0.3f, 0f));
        }
    }

    [Fact]
    public void RatePromptOpensOnReturnAndRewardsRating()
    {
        Play.Boot();
        Data.showRateUs = true;
        Data.gameWon = 3;
        Data.gameLost = 2;
        // The load runs when the frame ends, so two frames pass before the rebuilt menu's prompt
        // is checked.
        SceneManager.LoadScene("Main menu");
        Engine.Frame();
        Engine.Frame();
        Assert.Equal("rateUs open", State(Menu.rate));
        Assert.False(Data.showRateUs);
        // Opening the prompt clears showRateUs and resets both game counters, so it does not open
        // again at once.
        Assert.Equal(0, Data.gameWon + Data.gameLost);

        Play.Run("click UGC.OnRateButtonClick");
        Assert.Contains("market://details?id=com.QUAREVAN.BidWhist", Application.OpenedURLs);
        Assert.False(Data.rateUs);
        Play.Run("wait 0.5");
        // Rating pays after the half-second wait: 1000 becomes 2000, and the "rated" popup opens.
        Assert.Equal(2000, Data.coin);
        Assert.Equal("rated open", State(Menu.canvas));
        GameObject backdrop = Menu.rated.transform.GetChild(0).gameObject;
        Assert.True(backdrop.activeSelf);
        Play.Run("tap backdrop", "wait 0.5");
        Assert.False(backdrop.activeSelf);

        // "Not now" keeps rateUs true, so the prompt can come back, while "Never" turns it off.
        Play.Run("click UGC.OnNotNowButtonClick");
        Assert.True(Data.rateUs);
        Play.Run("click UGC.OnNeverButtonClick");
        Assert.False(Data.rateUs);
    }

    [Fact]
    public void CountersShowTheirValues()
    {
        Play.Boot();
        Data.exp = 42;
        Data.day = 3;
        Data.gameWon = 4;
        Data.gameLost = 6;
        Engine.Frame();
        Assert.Equal("42", Text("NewBehaviourScript"));
        Assert.Equal("3", Text("day"));
        // The fourth child shows won minus lost: 4 - 6 = -2.
        Assert.Equal("-2", Host.Find("day").transform.GetChild(3).GetComponent<Text>().text);
        Assert.Equal("0", Text("deneme"));

        // The first start's date, saved under one device language, reads back the same under another.
        CultureInfo culture = CultureInfo.CurrentCulture;
        try
        {
            // th-TH uses the Thai Buddhist calendar by default, so a date written under en-GB and
            // read back under the current culture could come out 543 years off. The counter must
            // still read 0.
            CultureInfo.CurrentCulture = new CultureInfo("en-GB");
            Play.Boot();
            CultureInfo.CurrentCulture = new CultureInfo("th-TH");
            Restart();
            Assert.Equal("0", Text("deneme"));
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    // The rules the jobs rest on.

    [Fact]
    public void RoomLadderThresholds()
    {
        Play.Boot();
        // Each pair checks one coin under and exactly at the thresholds 500, 1000, 2500 and 5000,
        // which open 1 to 4 rooms. A room's lock (child 2) shows exactly when its button is not
        // interactable.
        var ladder = new[] { (499d, 0), (500d, 1), (999d, 1), (1000d, 2), (2499d, 2), (2500d, 3), (4999d, 3), (5000d, 4) };
        foreach (var (coins, open) in ladder)
        {
            Data.coin = coins;
            Engine.Frame();
            for (int i = 0; i < 4; i++)
            {
                Assert.Equal(i < open, Room(i).interactable);
                Assert.Equal(i >= open, Room(i).transform.GetChild(2).gameObject.activeSelf);
            }
        }
        Data.coin = 1200;
        Engine.Frame();
        // At 1200 only two rooms are open, so the Blue room (the third) is refused with a "locked"
        // reply and costs nothing.
        Assert.Contains("locked", Play.Run("click UGC.Blue"));
        Assert.Equal(1200, Data.coin);
    }

    [Fact]
    public void CoinShopShortForms()
    {
        Play.Boot();
        // Under 1000 the number is shown whole; above that it takes K, M or B with up to two
        // decimals and no trailing zeros, as in 1.5K, 1B and 1.25B.
        var forms = new[] { (999d, "999"), (1500d, "1.5K"), (2500000d, "2.5M"), (1000000000d, "1B"), (1250000000d, "1.25B") };
        foreach (var (coins, shown) in forms)
        {
            Data.coin = coins;
            Engine.Frame();
            Assert.Equal(shown, Text("CoinShop"));
        }
    }

    [Fact]
    public void DailyBonusWaitsTwentyFourHours()
    {
        Play.Boot();
        // 23.9 hours after the last claim the gift stays locked and its child 0 stays hidden; one
        // second past 24 hours it opens and jumps.
        Data.time = DateTime.Now.AddHours(-23.9);
        Engine.Frame();
        Assert.False(Gift.interactable);
        Assert.False(Menu.dailygift.transform.GetChild(0).gameObject.activeSelf);
        Data.time = DateTime.Now.AddHours(-24).AddSeconds(-1);
        Engine.Frame();
        Assert.True(Gift.interactable);
        Assert.Equal("jump", State(Menu.dailygift));
    }
}
