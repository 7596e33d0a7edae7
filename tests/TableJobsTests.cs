/*
 * Drives the card table's side jobs end to end through the booted program: Host finds scene
 * objects by name, Play.Run sends clicks, keys and waits, and Until polls a condition while frames
 * run. Most tests reach the table through ToTable or ToPlayersCard, which start from fresh storage
 * with seed 1, and then read the shared UGC2 instance and the current GameController. Save tests
 * compare sorted card strings from the live hands with the GameInfo read back from gameInfo.dat,
 * in the folder Play.Fresh returns. Coin checks follow the stakes: Play Now 100, the rooms 500 to
 * 5000.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;
using static Play;

/// <summary>The table's other jobs: pause, sound, save and continue, leave, show cards, after game over.</summary>
public class TableJobsTests
{
    /// <summary>
    /// Storage folder from the latest Play.Fresh. Saved and the file checks look for gameInfo.dat
    /// in it, so a test must go through ToTable or set it itself before reading a save.
    /// </summary>
    static string data;

    /// <summary>
    /// Looked up by name on every read, so after a scene reload it gives the new controller; the
    /// play-again test relies on this to see a different instance.
    /// </summary>
    static GameController Game { get { return (GameController)Host.Find("GameController"); } }
    static UGC Menu { get { return (UGC)Host.Find("UGC"); } }
    static UGC2 Data { get { return UGC2.Instance; } }
    static List<string> Events { get { return GoogleAnalyticsV3.instance.events; } }

    /// <summary>
    /// A card as "suit value", from its CardTouch, so live cards and the saved suit and value lists
    /// can be compared as text.
    /// </summary>
    static string Card(GameObject card) { return card.GetComponent<CardTouch>().suit + " " + card.GetComponent<CardTouch>().value; }

    /// <summary>
    /// Sorted, so two hands match whatever order their cards lie in.
    /// </summary>
    static string Cards(IEnumerable<GameObject> cards) { return string.Join(", ", cards.Select(Card).OrderBy(c => c)); }

    /// <summary>
    /// Pairs the saved parallel lists by index, so values must hold at least as many entries as
    /// suits; sorted like the live form so the same cards give the same text.
    /// </summary>
    static string Cards(List<string> suits, List<int> values) { return string.Join(", ", suits.Select((s, i) => s + " " + values[i]).OrderBy(c => c)); }

    static GameInfo Saved()
    {
        // Throws if no save has been written; callers read it only after something has saved.
        using (FileStream file = File.OpenRead(Path.Combine(data, "gameInfo.dat")))
            return (GameInfo)new BinaryFormatter().Deserialize(file);
    }

    /// <summary>Play Now with the deal skipped, up to the player's bid.</summary>
    static void ToTable()
    {
        data = Play.Fresh();
        Host.Boot();
        // Seeded after boot and before Play Now, so the same deal comes up each run.
        Seed(1);
        Play.Run("click UGC.PlayNow", "wait 2", "click GameController.SkipDeal");
        Until(() => State(Game.bidPop) == "bid_pop_up");
    }

    static bool PlayersTurn
    {
        // Requires at least one unlocked card, so the First call in PlayUntil always finds a card
        // to play.
        get { return Data.turn == 3 && Data.play && !Data.kartAt && Game.playerHand.Any(c => c.GetComponent<CardTouch>().touchable); }
    }

    /// <summary>The player passes; a computer seat wins the bid and play goes round to the player's first card.</summary>
    static void ToPlayersCard()
    {
        ToTable();
        // Passing leaves the bidding to the computer seats; nothing more is asked of the player
        // before the first card.
        Play.Run("click GameController.pressPass");
        Until(() => PlayersTurn);
    }

    /// <summary>The player plays a card that may be played (a tap raises it, a second plays it) whenever it is the player's turn, until done.</summary>
    static void PlayUntil(Func<bool> done)
    {
        while (!done())
        {
            // Waits for either the player's turn or the goal, since the goal may be reached during
            // the computer seats' play.
            Until(() => PlayersTurn || done());
            // Checked again so that no card is played once the goal is met.
            if (done()) return;
            GameObject card = Game.playerHand.First(c => c.GetComponent<CardTouch>().touchable);
            Tap(card);
            Tap(card);
        }
    }

    /// <summary>With blue already at 7 the hand being played is the game's last.</summary>
    static void FinishGame()
    {
        Data.blueScore = 7;
        // inGame drops when the game is over; the extra second lets the game over canvas open
        // before callers check it.
        PlayUntil(() => !Data.inGame);
        Play.Run("wait 1");
    }

    [Fact]
    public void PauseStopsTheTableAndReturnRestartsIt()
    {
        ToTable();
        // Escape pauses the table just after the pass, while the computer seats still have bids to
        // make.
        Play.Run("click GameController.pressPass", "key escape");
        Assert.Equal("stopmenu", State(Game.canvas2));
        // The time scale falls to 0 only after a short delay: still 1 right after the key, 0 after
        // 0.3 seconds.
        Assert.Equal(1, Time.timeScale);
        Play.Run("wait 0.3");
        Assert.Equal(0, Time.timeScale);
        // Ten seconds paused add no bids, so the computer seats are held while paused.
        int bids = Data.bid.Count;
        Play.Run("wait 10");
        Assert.Equal(bids, Data.bid.Count);
        Play.Run("click GameController.ReturnGame");
        Assert.Equal("stop close", State(Game.canvas2));
        Assert.Equal(1, Time.timeScale);
        // Play then starts, showing the bidding carried on after returning.
        Until(() => Data.play);

        // With fastMode set, returning from pause restores 1.5 rather than 1; the pause button
        // opens the same menu as Escape.
        Data.fastMode = true;
        Play.Run("click GameController.PauseGameFunc", "wait 0.3", "click GameController.ReturnGame");
        Assert.Equal(1.5f, Time.timeScale);
    }

    [Fact]
    public void SoundAndMusicSwitchAtTheTable()
    {
        ToTable();
        // Child 1 of the pause menu holds the sound toggle at child 3 and the music toggle at
        // child 4; index 1 of soundlist and music is the off sprite, index 0 the on one.
        Transform panel = Game.pause.transform.GetChild(1);
        Play.Run("click GameController.SoundOnOff", "click GameController.MusicOnOff");
        Assert.False(Data.isSound || Data.isMusic);
        Assert.Same(Game.soundlist[1], panel.GetChild(3).GetComponent<Image>().sprite);
        Assert.Same(Game.music[1], panel.GetChild(4).GetComponent<Image>().sprite);
        // Turning sound off mutes both the general and the card-throw audio sources.
        Assert.True(Game.sound.mute && Game.cardThrow.mute);
        // A second click of each toggle turns it back on.
        Play.Run("click GameController.SoundOnOff", "click GameController.MusicOnOff");
        Assert.True(Data.isSound && Data.isMusic);
        Assert.Same(Game.soundlist[0], panel.GetChild(3).GetComponent<Image>().sprite);
        Assert.Same(Game.music[0], panel.GetChild(4).GetComponent<Image>().sprite);
        Assert.False(Game.sound.mute || Game.cardThrow.mute);
    }

    [Fact]
    public void SaveAndExitWritesTheWholeHandAndReturnsToTheMenu()
    {
        ToPlayersCard();
        // Player 3's hand comes from the GameController's playerHand, the others from the shared
        // lists; each becomes sorted text.
        string[] hands = { Cards(Data.player1), Cards(Data.player2), Cards(Game.playerHand), Cards(Data.player4), Cards(Data.kitty) };
        // Table cards and bids keep their order, as the saved lists are compared in sequence.
        string table = string.Join(", ", Data.ThrowCards.Select(t => Card(t.card) + " by " + t.player));
        string bids = string.Join(", ", Data.bid.Select(b => b.num + " " + b.dir + " " + b.koz + " by " + b.turn));
        int[] books = { Game.player1.GetComponent<Player1>().books, Game.player2.GetComponent<Player2>().books,
            Game.player3.GetComponent<Player3>().books, Game.player4.GetComponent<Player4>().books };

        Play.Run("click GameController.SaveAndExit");
        Assert.Equal("Main menu", SceneManager.ActiveScene);
        GameInfo saved = Saved();
        Assert.Equal(hands, new[] { Cards(saved.suit1, saved.value1), Cards(saved.suit2, saved.value2),
            Cards(saved.suit3, saved.value3), Cards(saved.suit4, saved.value4), Cards(saved.kitty_suit, saved.kitty_num) });
        Assert.Equal(table, string.Join(", ", saved.yerdekiler_suit.Select((s, i) => s + " " + saved.yerdekiler_value[i] + " by " + saved.yerdekiler_player[i])));
        Assert.Equal(bids, string.Join(", ", saved.bid_num.Select((n, i) => n + " " + saved.bid_dir[i] + " " + saved.bid_koz[i] + " by " + saved.bid_turn[i])));
        Assert.Equal(books, new[] { saved.player1_books, saved.player2_books, saved.player3_books, saved.player4_books });
        // No hand has ended yet, so both team scores are still 0.
        Assert.Equal(new[] { 0, 0 }, new[] { saved.blue_team, saved.red_team });
        // Saved during play with the player to move, so the flags mark an exit in play, not in
        // bidding, and the turn is 3.
        Assert.True(saved.exitInGame && saved.Play && saved.canContinue && !saved.exitInBidding);
        Assert.Equal(3, saved.turn);
        // After a second at the menu the shared data also marks a game to continue.
        Play.Run("wait 1");
        Assert.True(Data.canContinue);
    }

    [Fact]
    public void LeavingTheProgramAtTheTableSavesAndContinueResumesIt()
    {
        ToTable();
        // The hand and coins are kept to compare after continuing.
        string hand = Cards(Game.playerHand);
        double coins = Data.coin;
        // Coming back to the program saves nothing; only leaving it does.
        Engine.Broadcast("OnApplicationPause", false);
        Assert.False(File.Exists(Path.Combine(data, "gameInfo.dat")));
        // The program comes up again at the main menu with the continue popup open, showing a save
        // was written on leaving.
        Restart();
        Assert.Equal("continue_open", State(Menu.continuePop));
        Play.Run("click UGC.Continue", "wait 1");
        Assert.Equal("begin", SceneManager.ActiveScene);
        // The stake refunded on continuing is charged again, so coins are unchanged.
        Assert.Equal(coins, Data.coin);
        Assert.Equal(hand, Cards(Game.playerHand));
        // The game resumes at the bid it was saved in, and play can go on from there.
        Assert.Equal("bid_pop_up", State(Game.bidPop));
        Play.Run("click GameController.pressPass");
        Until(() => Data.play);
    }

    [Fact]
    public void MenuDropsTheSaveOfferedAtStart()
    {
        ToTable();
        Restart();
        // Choosing Menu from the continue popup closes it and clears canContinue both in memory
        // and in the saved file.
        Play.Run("click UGC.Menu");
        Assert.Equal("continue_close", State(Menu.continuePop));
        Assert.False(Data.canContinue || Saved().canContinue);
        Play.Run("click UGC.PlayNow");
        Assert.Equal("begin", SceneManager.ActiveScene);
        // Play Now then charges its stake afresh: 900 after the first table, minus 100, gives 800.
        Assert.Equal(800, Data.coin);
    }

    [Fact]
    public void NewGameInTheSecondPopupDropsTheSaveAndStartsWhatWasPressed()
    {
        ToTable();
        // Save and exit reaches the menu; choosing the Green room then shows the second continue
        // popup instead of starting.
        Play.Run("click GameController.SaveAndExit", "wait 1", "click UGC.Green");
        Assert.Equal("continue_open", State(Menu.continuePop2));
        Assert.Equal("Main menu", SceneManager.ActiveScene);
        Play.Run("click UGC.NewGame");
        Assert.Equal("begin", SceneManager.ActiveScene);
        Assert.Equal("Green Room", Data.currentTable);
        // The Green room's 500 stake comes off the 900 left after Play Now, leaving 400.
        Assert.Equal(400, Data.coin);
        Assert.False(Data.canContinue || Saved().canContinue);
    }

    [Fact]
    public void LeavingTheTableLosesTheStake()
    {
        ToTable();
        // The confirm popup warns of the 100 coin stake; closing it keeps the player at the table.
        Play.Run("click GameController.youSure");
        Assert.Equal("lose coin", State(Game.areyousure));
        Assert.Equal("You will lose 100 coins. Do you really want to quit?", Host.Find("AreYouSure").GetComponent<Text>().text);
        Play.Run("click GameController.youSureClose");
        Assert.Equal("lose coin close", State(Game.areyousure));

        Play.Run("click GameController.youSure", "click GameController.LeaveGame");
        Assert.Equal("Main menu", SceneManager.ActiveScene);
        // Leaving keeps the stake already paid, so 900 remain, and the player's hand is cleared.
        Assert.Equal(900, Data.coin);
        Assert.Empty(Data.player3);
        // A second Play Now charges another 100, to 800; leaving through returnMenu while the deal
        // runs resets turnVar and leaves nothing to continue.
        Play.Run("click UGC.PlayNow", "wait 1", "click GameController.returnMenu");
        Assert.Equal("Main menu", SceneManager.ActiveScene);
        Assert.Equal(800, Data.coin);
        Assert.Equal(0, Data.turnVar);
        Assert.False(Data.canContinue);
    }

    [Fact]
    public void ShowCardsPlaysAVideoThenShowsThePlayedCards()
    {
        ToTable();
        // Before any trick is over the button is locked.
        Assert.Contains("locked", Play.Run("click GameController.ShowCards"));
        Play.Run("click GameController.pressPass");
        // One full trick of four cards is played, then the test waits for the player's next turn,
        // when the three buttons under watchAndShowCards are unlocked.
        PlayUntil(() => Data.thrownCards.Count == 4);
        Play.Run("wait 2");
        Until(() => PlayersTurn);
        for (int i = 0; i < 3; i++)
            Assert.True(Game.watchAndShowCards.transform.GetChild(i).GetComponent<Button>().interactable);

        // The played cards panel then shows one card under each seat's slot, children 1 to 4, from
        // the single finished trick.
        Play.Run("click GameController.ShowCards");
        Assert.True(Game.PlayedCards.activeSelf);
        for (int seat = 1; seat <= 4; seat++)
            Assert.Equal(1, Game.PlayedCards.transform.GetChild(seat).GetChild(0).childCount);
        // While the panel is open no card in the hand can be played; closing it unlocks them
        // again.
        Assert.All(Game.playerHand, c => Assert.False(c.GetComponent<CardTouch>().touchable));
        Play.Run("click GameController.ShowCardsClose");
        Assert.False(Game.PlayedCards.activeSelf);
        Assert.All(Game.playerHand, c => Assert.True(c.GetComponent<CardTouch>().touchable));
    }

    [Fact]
    public void PlayAgainChargesTheStakeAndIsLockedWhenCoinsAreShort()
    {
        ToPlayersCard();
        FinishGame();
        Assert.Equal("Game Over open", State(Game.canvas));
        // Kept to show that a new GameController is made for the next game.
        GameController finished = Game;
        double coins = Data.coin;
        Play.Run("click GameController.StartNewGame", "wait 1", "click GameController.SkipDeal");
        Assert.NotSame(finished, Game);
        // Play again takes the Play Now stake of 100 and resets the score to 0.
        Assert.Equal(coins - 100, Data.coin);
        Assert.Equal(0, Data.blueScore);
        Assert.Equal(12, Game.playerHand.Count);

        // One coin short of the stake, after a frame to take in the balance, the button is locked
        // and nothing is charged.
        Data.coin = 99;
        Engine.Frame();
        Assert.Contains("locked", Play.Run("click GameController.StartNewGame"));
        Assert.Equal(99, Data.coin);
    }

    [Fact]
    public void RoomButtonsAfterGameOverMoveToThatRoom()
    {
        ToPlayersCard();
        FinishGame();
        // Enough coins for every stake in turn: 10000 falls to 9500, 8500, 6000 and 1000.
        Data.coin = 10000;
        // Each button is clicked in the game the previous click started; each charges its stake
        // and sets bet to it.
        foreach (var (room, name, stake, table) in new[] { ("GreenRoom", "Green Room", 500, 1), ("RedRoom", "Red Room", 1000, 2),
            ("BlueRoom", "Blue Room", 2500, 3), ("TurquoiseRoom", "Turquoise Room", 5000, 4) })
        {
            double coins = Data.coin;
            Play.Run("click GameController." + room, "wait 1");
            Assert.Equal(coins - stake, Data.coin);
            Assert.Equal((double)stake, Data.bet);
            // currentTable names the room and currTable numbers it 1 to 4.
            Assert.Equal((name, table), (Data.currentTable, Data.currTable));
            Assert.Equal("begin", SceneManager.ActiveScene);
        }
    }

    [Fact]
    public void InterstitialBetweenGamesOnlyWithAdsOnAndAsRolled()
    {
        // Three cases: ads on with a roll that shows one, ads on with a roll that does not, and no
        // ads with a roll that would.
        foreach (var (noAds, lowRoll) in new[] { (false, true), (false, false), (true, true) })
        {
            // Each case starts over from fresh storage through ToPlayersCard.
            ToPlayersCard();
            Data.noAds = noAds;
            Data.blueScore = 7;
            // Once the last trick is down, the game's next random number is its interstitial roll (0 to 33 shows one).
            PlayUntil(() => Data.ThrowCards.Count == 4 && Data.player1.Count == 0);
            // Searches seeds 0 to 99 for the first whose first roll lands on the wanted side of
            // 33; the search itself draws from the generator, so the chosen seed is set again
            // before the game rolls.
            int seed = Enumerable.Range(0, 100).First(s => { Seed(s); return UnityEngine.Random.Range(0, 100) <= 33 == lowRoll; });
            Seed(seed);
            // Cleared so that only events from this game's end are seen.
            Events.Clear();
            Play.Run("wait 3");
            Assert.False(Data.inGame);
            Assert.Equal(!noAds && lowRoll, Events.Contains("Ads / Interstitial Opened"));
        }
    }

    // The rules the jobs rest on.

    [Fact]
    public void ASaveReadBackGivesTheSameHandAndPhase()
    {
        ToPlayersCard();
        // Built as a function so it reads the live Game and Data each time; after Continue it
        // reads the reloaded scene's controller.
        Func<string[]> snapshot = () => new[]
        {
            Cards(Data.player1), Cards(Data.player2), Cards(Game.playerHand), Cards(Data.player4), Cards(Data.kitty),
            string.Join(", ", Data.ThrowCards.Select(t => Card(t.card) + " by " + t.player + " " + t.team)),
            string.Join(", ", Data.bid.Select(b => b.num + " " + b.dir + " " + b.koz + " " + b.team + " by " + b.turn)),
            string.Join(" ", Data.turn, Game.turnVar, Game.dealer, Data.trump, Data.gameDir, Data.isNoTrump, Data.gameBidNum, Data.biddingTeam),
            string.Join(" ", Data.gameStart, Data.chooseTrump, Data.play, Game.exitInBidding, Game.exitInDiscard, Game.exitInGame),
            string.Join(" ", Game.player1.GetComponent<Player1>().books, Game.player2.GetComponent<Player2>().books,
                Game.player3.GetComponent<Player3>().books, Game.player4.GetComponent<Player4>().books, Data.blueScore, Data.redScore),
        };
        string[] before = snapshot();
        // Play Now at the menu with a save offers the second continue popup rather than starting a
        // game.
        Play.Run("click GameController.SaveAndExit", "wait 1", "click UGC.PlayNow");
        Assert.Equal("continue_open", State(Menu.continuePop2));
        Play.Run("click UGC.Continue", "wait 1");
        // Every listed field matches: hands, table, bids, turn, contract, phase flags, books and
        // scores.
        Assert.Equal(before, snapshot());
        // Play then goes on to a full trick from the restored state.
        PlayUntil(() => Data.thrownCards.Count == 4);
    }

    [Fact]
    public void LoadGameRefusesAFileWithATypeItDoesNotAllow()
    {
        ToTable();
        // A list of strings is written where a GameInfo is expected; LoadGame must throw
        // SerializationException rather than read it.
        using (FileStream file = File.Create(Path.Combine(data, "gameInfo.dat")))
            new BinaryFormatter().Serialize(file, new System.Collections.ArrayList { "not a game" });
        Assert.Throws<SerializationException>(() => Game.LoadGame());
    }

    [Fact]
    public void ContinueRefundsTheStakeOfEachRoomAndChargesItAgain()
    {
        // Each entry: the menu button, its stake, and the table name the continued game must show.
        foreach (var (button, stake, table) in new[] { ("PlayNow", 100, "Play Now"), ("Green", 500, "Green Room"),
            ("Red", 1000, "Red Room"), ("Blue", 2500, "Blue Room"), ("Turquoise", 5000, "Turquoise Room") })
        {
            data = Play.Fresh();
            Host.Boot();
            // 5000 covers the largest stake, the Turquoise Room's.
            Data.coin = 5000;
            Engine.Frame();
            // Starts a room, saves and exits, then continues from the popup that Play Now opens.
            Play.Run("click UGC." + button, "wait 1", "click GameController.SaveAndExit", "wait 1", "click UGC.PlayNow", "click UGC.Continue");
            Assert.Equal("begin", SceneManager.ActiveScene);
            // The stake is refunded and charged again, so one stake is gone: Red ends at 4000.
            Assert.Equal(5000 - stake, Data.coin);
            Assert.Equal((double)stake, Data.bet);
            Assert.Equal(table, Data.currentTable);
        }
    }
}
