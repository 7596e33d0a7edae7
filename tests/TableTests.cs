/*
 * Plays the table through the booted scene, then checks the game's rules one at a time. The first
 * group reaches the table with a fixed seed and drives it by clicks, taps and waits: the deal,
 * bidding, trump and kitty choice, following suit, trick winners, scoring, and a whole game to
 * game over, with PlayUntil answering every prompt the player gets. The second group stops the
 * deal through QuietTable, puts cards and bids straight into the shared UGC2 data, and calls
 * GameController's private methods by reflection, running their iterators by hand or as
 * coroutines. Seats are 1 to 4, the player is seat 3, and odd seats are team Blue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;
using static Play;

/// <summary>The table: a whole game from the deal to game over, and the rules it rests on.</summary>
public class TableTests
{
    /// <summary>
    /// Found by name on each read, so a reloaded scene gives its new controller.
    /// </summary>
    static GameController Game { get { return (GameController)Host.Find("GameController"); } }
    static UGC2 Data { get { return UGC2.Instance; } }

    static CardTouch Touch(GameObject card) { return card.GetComponent<CardTouch>(); }

    /// <summary>
    /// Books of seats 1 to 4, so seat n is at index n - 1.
    /// </summary>
    static int[] Books()
    {
        return new[] { Game.player1.GetComponent<Player1>().books, Game.player2.GetComponent<Player2>().books,
            Game.player3.GetComponent<Player3>().books, Game.player4.GetComponent<Player4>().books };
    }

    /// <summary>The program started at the menu with GAME_SEED set, so that the deals repeat.</summary>
    static void Boot(int seed = 1)
    {
        Play.Fresh();
        Seed(seed);
        Host.Boot();
    }

    /// <summary>At the table after Play Now, the deal still running.</summary>
    static void ToTable(int seed = 1)
    {
        Boot(seed);
        Play.Run("click UGC.PlayNow", "wait 1");
    }

    static bool PlayersTurn
    {
        // Looks at the trick rather than the hand: seat 3 to move, no card of its own yet in the
        // trick, and fewer than four cards down.
        get { return Data.turn == 3 && Data.play && !Data.kartAt && Data.ThrowCards.All(t => t.player != 3) && Data.ThrowCards.Count < 4; }
    }

    /// <summary>What a player does on each prompt: passes (bids 3 Uptown as a dealer who may not pass), picks
    /// kupa or Uptown, discards the kitty's cards, and plays the first card not locked, until done.</summary>
    static void PlayUntil(Func<bool> done)
    {
        while (!done())
        {
            // Each pass waits half a second so the game can move on; nothing is done on another
            // seat's turn.
            Play.Run("wait 0.5");
            string pop = State(Game.bidPop);
            if (Data.turn != 3) continue;
            // The pass click is itself the move: only when it comes back locked, the dealer facing
            // no bid, is 3 Uptown bid instead.
            if (Data.gameStart && pop == "bid_pop_up" && Play.Run("click GameController.pressPass").Contains("locked"))
                Play.Run("click GameController.press3", "click GameController.pressUp", "click GameController.pressBid");
            else if (pop == "trump_pop" && !Game.trump)
                Play.Run("click GameController.TrumpKupa");
            else if (pop == "rankrule_pop" && !Game.rankRule)
                Play.Run("click GameController.pressUptown");
            else if (pop == "kitty_pop" && Data.kittyPop)
            {
                // Waits for the kitty to arrive, then taps its first card until kittyHand is
                // empty, each tap moving one card to the discard.
                Play.Run("wait 2");
                while (Game.kittyHand.Count > 0)
                {
                    Tap(Game.kittyHand[0]);
                    Play.Run("wait 1");
                }
                Play.Run("click GameController.pressDiscard");
            }
            else if (PlayersTurn)
            {
                // A turn with no card unlocked yet is left for the next pass.
                GameObject card = Game.playerHand.FirstOrDefault(c => Touch(c).touchable);
                if (card != null)
                {
                    Tap(card);
                    Tap(card);
                }
            }
        }
    }

    // The jobs, through the scene the start builds.

    [Fact]
    public void PlayNowDealsAPreparedDeckAndSkipDealLaysOutTheHand()
    {
        ToTable();
        // After a second of dealing the player holds some but not all of the 12 cards.
        Assert.InRange(Game.playerHand.Count, 1, 11);
        Play.Run("click GameController.SkipDeal");
        Assert.Equal(12, Game.playerHand.Count);
        Assert.True(Game.atilacak == null);
        // 12 cards to each of four seats and 6 to the kitty use all 54 cards.
        Assert.Equal(6, Data.kitty.Count);
        Assert.All(new[] { Data.player1, Data.player2, Data.player4 }, hand => Assert.Equal(12, hand.Count));
        // The hands and the kitty are one of the prepared decks, its numbers counted 1 to 54 along mainDeck.
        var dealt = Data.player1.Concat(Data.player2).Concat(Data.player3).Concat(Data.player4).Concat(Data.kitty).Select(c => Touch(c).cardNum);
        Assert.Contains(new[] { Data.prepDeck1, Data.prepDeck2, Data.prepDeck3, Data.prepDeck4, Data.prepDeck5 }, deck => deck.SequenceEqual(dealt));
        Assert.Equal(4, Data.prepDecks.Count);
        // The first bidder sits after the dealer, wrapping from 4 to 1: dealer 2 gives seat 3,
        // dealer 4 gives seat 1.
        Assert.Equal(Game.dealer, Data.turnVar);
        Assert.Equal(Game.dealer % 4 + 1, Data.turn);
        Play.Run("wait 3");
        Assert.Equal(Data.handPos[11], Game.playerHand.Select(c => c.transform.position).ToList());
        // The table's displays.
        Assert.Equal("BET:  100", Host.Find("bet").GetComponent<TextMesh>().text);
        // The hand bar shows the 900 coins left after the 100 stake, and the name Username.
        Transform bar = Host.Find("HandBar").transform;
        Assert.Equal(new[] { "900", "Username" }, new[] { bar.GetChild(1).GetComponent<TextMesh>().text, bar.GetChild(2).GetComponent<TextMesh>().text });
        Assert.Same(Data.player_1, Game.player1.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite);
        Assert.Same(Data.player_4, Game.player4.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void PlayerBidsWithThePopupAndTheComputerSeatsBidInTurn()
    {
        ToTable();
        Play.Run("click GameController.SkipDeal");
        Assert.Equal("bid_pop_up", State(Game.bidPop));
        // A number without a direction cannot be bid.
        Assert.Contains("locked", Play.Run("click GameController.press4", "click GameController.pressBid"));
        Play.Run("click GameController.pressUp", "click GameController.pressBid");
        UGC2.tuple bid = Data.bid.Single();
        Assert.Equal((4, "Uptown", 3), (bid.num, bid.dir, bid.turn));
        // The turn moves to seat 4 and the computer seats follow in order, wrapping from 4 to 1.
        Assert.Equal(4, Data.turn);
        Assert.Equal("bid close", State(Game.bidPop));
        Until(() => Data.bid.Count == 4);
        Assert.Equal(new[] { 3, 4, 1, 2 }, Data.bid.Select(b => b.turn));
        // Seat 2's bid shows on its own panel while it is bidding.
        Assert.True(Game.player2.transform.GetChild(3).GetChild(2).gameObject.activeSelf);
        Assert.Equal("player2 bidding", State(Game.player2));
    }

    [Fact]
    public void ThePartnerPassesOverThePlayersBid()
    {
        // Seed 49 gives a deal where seat 1, the player's partner on team Blue, passes over the
        // player's 3 No Trump; its bid is the third, after seats 3 and 4.
        Boot(49);
        Play.Run("click UGC.PlayNow", "wait 1", "click GameController.SkipDeal");
        Play.Run("click GameController.press3", "click GameController.pressNo", "click GameController.pressBid");
        Assert.Equal((3, "No Trump"), (Data.lastBidTurn, Data.lastBidDir));
        Until(() => Data.bid.Count == 3);
        Assert.Equal((0, "Pass", 1), (Data.bid[2].num, Data.bid[2].dir, Data.bid[2].turn));
    }

    [Fact]
    public void DealerMayNotPassWhenNobodyHasBid()
    {
        Boot();
        // turnVar 2 before Play Now makes seat 3 the dealer, so seats 4, 1 and 2 bid first and the
        // player last.
        Data.turnVar = 2;
        Play.Run("click UGC.PlayNow", "wait 1", "click GameController.SkipDeal");
        Assert.Equal(3, Game.dealer);
        Until(() => State(Game.bidPop) == "bid_pop_up");
        // lastBidNum 0 shows the three seats before all passed.
        Assert.Equal(0, Data.lastBidNum);
        Assert.Contains("locked", Play.Run("click GameController.pressPass"));
        // Any real bid is taken in place of the pass; here 3 Downtown.
        Play.Run("click GameController.press3", "click GameController.pressDown", "click GameController.pressBid");
        Assert.Equal("Downtown", Data.bid.Last().dir);
    }

    [Fact]
    public void PlayerWinsTheBidChoosesTrumpAndDiscardsSixCards()
    {
        ToTable();
        Play.Run("click GameController.SkipDeal", "click GameController.press4", "click GameController.pressUp", "click GameController.pressBid");
        Until(() => State(Game.bidPop) == "trump_pop");
        // Seat 3's 4 Uptown stands, team Blue holds the contract, and the player chooses trump.
        Assert.Equal((4, "Uptown", "Blue", 3), (Data.gameBidNum, Data.gameDir, Data.biddingTeam, Data.turn));
        Play.Run("click GameController.TrumpKupa");
        Assert.Equal("kupa", Data.trump);
        Until(() => Data.kittyPop);
        Play.Run("wait 3");
        Assert.Equal("kitty_pop", State(Game.bidPop));
        List<GameObject> kitty = Game.kittyHand.ToList();
        // A tap moves a kitty card to the first discard slot; a second tap brings it back, leaving
        // the slot empty and six cards in kittyHand.
        Tap(kitty[0]);
        Play.Run("wait 1");
        Assert.Same(kitty[0], Data.discardPos[0].card);
        Tap(kitty[0]);
        Play.Run("wait 1");
        Assert.True(Data.discardPos[0].isEmpty);
        Assert.Equal(6, Game.kittyHand.Count);
        // Five kitty cards are discarded; pressDiscard with only five does not finish, so six are
        // needed.
        for (int i = 0; i < 5; i++)
        {
            Tap(Game.kittyHand[0]);
            Play.Run("wait 1");
        }
        Play.Run("click GameController.pressDiscard");
        Assert.False(Data.discard);
        // The sixth discard comes from the hand; that card is still moving when the next card is
        // tapped.
        GameObject fromHand = Game.playerHand[0];
        Tap(fromHand);
        // A tap on a card still moving to its new place in the hand does nothing, and throws nothing.
        TextWriter err = Console.Error;
        // Console.Error is captured for that tap and put back, and nothing may have been written
        // to it.
        var errors = new StringWriter();
        Console.SetError(errors);
        Tap(Game.playerHand[0]);
        Console.SetError(err);
        Assert.Equal("", errors.ToString());
        Play.Run("wait 1");
        Play.Run("click GameController.pressDiscard");
        Assert.True(Data.discard);
        // The hand stays at 12: one own card went to the discard and the kitty card not discarded
        // joined it, while five kitty cards lie under kittyDiscard.
        Assert.Equal(12, Game.playerHand.Count);
        Assert.DoesNotContain(fromHand, Game.playerHand);
        Assert.Equal(5, kitty.Count(c => c.transform.parent == Game.kittyDiscard.transform));
        Until(() => Data.play);
        // Discarding gives the bidder's seat its first book before any trick.
        Assert.Equal(1, Books()[2]);
        // The table shows the contract.
        Assert.Equal("kupa", Game.table.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("uptown", Game.table.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("kupa", Host.Find("TrumpScoreBoard").transform.GetChild(3).GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void ComputerWinsTheBidTakesTheKittyAndLeads()
    {
        ToTable();
        Play.Run("click GameController.SkipDeal", "click GameController.pressPass");
        Until(() => Data.chooseTrump);
        // The winning bid's seat, number, direction and team become the game's contract.
        UGC2.tuple won = Data.bid.Single();
        Assert.Equal((won.turn, won.num, won.dir, won.team), (Data.turn, Data.gameBidNum, Data.gameDir, Data.biddingTeam));
        List<GameObject> kitty = Data.kitty.ToList();
        Until(() => Data.ThrowCards.Count == 1);
        // Seat 3 passed, so the winner is one of the computer seats.
        List<GameObject> hand = won.turn == 1 ? Data.player1 : won.turn == 2 ? Data.player2 : Data.player4;
        Assert.Equal(won.koz, Data.trump);
        // After leading, the winner holds 11: 12 plus the kitty's 6, less 6 discarded and 1
        // played, so the kitty again has six cards but not the same ones.
        Assert.Equal(11, hand.Count);
        Assert.Equal(6, Data.kitty.Count);
        Assert.Empty(hand.Intersect(Data.kitty));
        Assert.NotEqual(kitty, Data.kitty);
        // Like the player, the computer bidder starts with one book.
        Assert.Equal(1, Books()[won.turn - 1]);
        Assert.Equal(won.turn, Data.ThrowCards[0].player);
    }

    [Fact]
    public void PlayerFollowsSuitAndTheTrickGoesToItsWinner()
    {
        ToTable();
        Play.Run("click GameController.SkipDeal", "click GameController.pressPass");
        Until(() => PlayersTurn);
        string led = Touch(Data.firstThrowCard).suit;
        bool canFollow = Game.playerHand.Any(c => Touch(c).suit == led);
        Assert.True(canFollow);
        Assert.All(Game.playerHand, c => Assert.Equal(Touch(c).suit == led, Touch(c).touchable));
        GameObject card = Game.playerHand.First(c => Touch(c).touchable);
        Vector3 start = card.transform.position;
        // A finger slid onto the card from the table and lifted counts as no tap.
        Input.SetTouch(new Vector2(2000, 2000), TouchPhase.Began);
        Engine.Frame();
        Input.SetTouch(start, TouchPhase.Moved);
        Engine.Frame();
        Input.SetTouch(start, TouchPhase.Ended);
        Engine.Frame();
        Input.ClearTouches();
        Tap(card);
        // The first tap lifts the card by 50 units; the second plays it.
        Assert.Equal(start + Vector3.up * 50, card.transform.position);
        Tap(card);
        Assert.Equal(3, Data.ThrowCards.Last().player);
        Until(() => Data.ThrowCards.Count == 4);
        // elAlir holds the trick's winner while four cards lie; when the table clears that seat
        // gains one book and leads next.
        int winner = Game.elAlir.player;
        int[] books = Books();
        Until(() => Data.ThrowCards.Count == 0);
        books[winner - 1]++;
        Assert.Equal(books, Books());
        Assert.Equal((winner, winner), (Data.turn, Game.turnVar));
    }

    [Fact]
    public void AfterANoTrumpJokerLeadTheSeatsFollowThePlayersSuit()
    {
        // Seed 2 makes seat 2 lead the first card before the player's turn.
        Boot(2);
        Play.Run("click UGC.PlayNow", "wait 1", "click GameController.SkipDeal", "click GameController.pressPass");
        Until(() => PlayersTurn);
        Assert.Equal(2, Data.ThrowCards.Single().player);
        // The lead becomes a big joker in a no trump game and firstThrowCard is cleared, so the
        // player's card sets the suit.
        Data.trump = "";
        Data.isNoTrump = true;
        Data.ThrowCards[0].card = Card("big joker");
        Data.firstThrowCard = null;
        GameObject card = Game.playerHand.First(c => Touch(c).touchable);
        string suit = Touch(card).suit;
        Tap(card);
        Tap(card);
        Assert.Same(card, Data.firstThrowCard);
        // Seats 4 and 1 hold that suit, so both must follow it.
        Assert.Contains(Data.player4, c => Touch(c).suit == suit);
        Assert.Contains(Data.player1, c => Touch(c).suit == suit);
        Until(() => Data.ThrowCards.Count == 4);
        Assert.Equal(new[] { suit, suit }, Data.ThrowCards.Skip(2).Select(t => Touch(t.card).suit));
    }

    [Fact]
    public void AComputerSeatsLeadStaysOnTheTableAfterThePlayedCardsAreShown()
    {
        ToTable();
        Play.Run("click GameController.SkipDeal");
        // Books above 1 mean a trick was taken beyond the bidder's starting book; the stop comes
        // just after a computer seat leads the next trick.
        PlayUntil(() => Books().Sum() > 1 && Data.ThrowCards.Count == 1 && Data.ThrowCards[0].player != 3);
        Assert.Null(Data.ThrowCards[0].card.transform.parent);
    }

    [Fact]
    public void AHandScoresItsBidAndTheNextIsDealtWithTheScoresKept()
    {
        ToTable();
        Play.Run("click GameController.SkipDeal");
        GameController first = Game;
        int[] books = null;
        // Books are read while the hand end canvas is open, before the next hand begins.
        PlayUntil(() => { if (State(Game.canvas) != "Hand end open") return false; books = Books(); return true; });
        // The bidding team makes its books over six: Blue bidding 4 with 11 books makes 5 and
        // scores 5, with 9 makes 3 and scores -4; no trump doubles either.
        int made = Data.biddingTeam == "Blue" ? books[0] + books[2] - 6 : books[1] + books[3] - 6;
        int score = (made >= Data.gameBidNum ? made : -Data.gameBidNum) * (Data.isNoTrump ? 2 : 1);
        // 12 tricks plus the bidder's book from the kitty give 13.
        Assert.Equal(13, books.Sum());
        Assert.Equal(new[] { Data.biddingTeam == "Blue" ? score : 0, Data.biddingTeam == "Red" ? score : 0 }, new[] { Data.blueScore, Data.redScore });
        // The hand end panel shows Blue's score and the scoreboard shows Red's.
        Assert.Equal("SCORE:  " + Data.blueScore, Game.handOver.transform.GetChild(1).GetChild(1).GetChild(2).GetComponent<Text>().text);
        Assert.Equal(Data.redScore.ToString(), Host.Find("TrumpScoreBoard").transform.GetChild(0).GetComponent<TextMesh>().text);
        int dealer = first.dealer, blue = Data.blueScore, red = Data.redScore;
        // Three seconds later a new GameController deals the next hand with the scores kept and
        // the dealer moved on one seat, 4 wrapping to 1.
        Play.Run("wait 3");
        Assert.NotSame(first, Game);
        Assert.Equal((blue, red), (Data.blueScore, Data.redScore));
        Assert.Equal(dealer % 4 + 1, Game.dealer);
        Play.Run("click GameController.SkipDeal");
        Assert.Equal(12, Game.playerHand.Count);
    }

    [Fact]
    public void AWholeGameIsPlayedToGameOver()
    {
        // Seed 4 with every prompt answered by PlayUntil takes the game through at least two
        // hands; each hand end is waited past.
        ToTable(4);
        Data.exp = 30;
        double coins = Data.coin;
        int hands = 0;
        PlayUntil(() =>
        {
            if (State(Game.canvas) == "Hand end open")
            {
                hands++;
                Play.Run("wait 3");
            }
            return State(Game.canvas) == "Game Over open";
        });
        Play.Run("wait 1");
        bool won = Data.blueScore > Data.redScore;
        // A game ends once either team's score reaches 7 or below -7.
        Assert.True(hands >= 2);
        Assert.True(Math.Max(Math.Abs(Data.blueScore), Math.Abs(Data.redScore)) >= 7);
        // Exactly one of gameWon and gameLost counts this game.
        Assert.Equal((won ? 1 : 0, won ? 0 : 1), (Data.gameWon, Data.gameLost));
        Assert.True(Data.firstGameOver);
        Assert.False(Data.inGame);
        // Exp 30 and this game's 25 or 20 reach level 2, whose popup adds 20 exp and 100 coins.
        Assert.Equal(2, Data.level);
        Assert.Equal(30 + (won ? 25 : 20) + 20, Data.exp);
        // A win also pays 200 coins; the level popup adds 100 either way.
        Assert.Equal(coins + (won ? 200 : 0) + 100, Data.coin);
        Assert.True(Game.level.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(won ? "+25" : "+20", Game.gameOver.transform.GetChild(1).GetChild(7).GetChild(0).GetComponent<Text>().text);
        Assert.True(Game.gameOver.transform.GetChild(1).GetChild(won ? 3 : 6).GetChild(1).gameObject.activeSelf);
        // A tap on the level popup's backdrop closes it.
        Tap(Game.level.transform.GetChild(0).gameObject);
        Play.Run("wait 0.5");
        Assert.False(Game.level.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal("level close", State(Game.canvas));
        // exitInGame stays false once the game is over.
        Play.Run("wait 5");
        Assert.False(Game.exitInGame);
    }

    // The rules the jobs rest on.

    /// <summary>The table with the deal stopped: the scene's cards and GameController, for the rules.</summary>
    static GameController QuietTable()
    {
        ToTable();
        // The dealing coroutine is stopped and the player's and seat 1's hands emptied, so the
        // rule tests fill them as they need.
        Game.StopCoroutine("CreateHand");
        Game.playerHand.Clear();
        Data.player1.Clear();
        return Game;
    }

    /// <summary>
    /// Looks up a deck card by its name, as "kupa 2" or "big joker"; it returns the card in
    /// mainDeck itself.
    /// </summary>
    static GameObject Card(string name) { return Game.mainDeck.First(c => c.name == name); }

    /// <summary>
    /// Calls a private instance method of the current GameController; iterator methods come back as
    /// IEnumerator to be run by hand or as a coroutine.
    /// </summary>
    static object Call(string method, params object[] args) { return typeof(GameController).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Game, args); }

    /// <summary>
    /// Each row: trump, direction, the cards of seats 1 to 4 in play order, and the seat that must
    /// win. In the first row kupa 2 is the only trump and takes the trick for seat 3 over both 14s.
    /// </summary>
    [Theory]
    [InlineData("kupa", "Uptown", "maca 10, maca 14, kupa 2, karo 14", 3)]
    [InlineData("kupa", "Uptown", "kupa 14, little joker, kupa 13, big joker", 4)]
    [InlineData("maca", "Downtown", "karo 5, karo 14, karo 2, sinek 2", 2)]
    [InlineData("maca", "Downtown", "karo 2, maca 13, maca 14, karo 14", 3)]
    [InlineData("maca", "Downtown", "maca 14, big joker, little joker, maca 2", 2)]
    [InlineData("", "Uptown", "kupa 5, kupa 14, big joker, kupa 13", 2)]
    [InlineData("", "Uptown", "little joker, sinek 3, big joker, sinek 10", 4)]
    [InlineData("", "Downtown", "sinek 5, sinek 14, sinek 2, big joker", 2)]
    [InlineData("", "Downtown", "big joker, karo 13, karo 3, kupa 2", 3)]
    public void TheTrickGoesToTheStrongestCard(string trump, string direction, string trick, int winner)
    {
        QuietTable();
        Data.trump = trump;
        Data.gameDir = direction;
        Data.isNoTrump = trump == "";
        string[] cards = trick.Split(", ");
        for (int seat = 1; seat <= 4; seat++)
        {
            // ElAlir runs after each card, as in play, so elAlir follows the trick as it grows;
            // odd seats are Blue.
            Data.ThrowCards.Add(new UGC2.throwCard { card = Card(cards[seat - 1]), player = seat, team = seat % 2 == 1 ? "Blue" : "Red" });
            Call("ElAlir");
        }
        Assert.Equal(winner, Game.elAlir.player);
        // DecideTurnWinner, which reduces the same trick pairwise, gives it to the same seat.
        IEnumerator decide = (IEnumerator)Call("DecideTurnWinner");
        // Running the iterator to its end skips its waits.
        while (decide.MoveNext()) { }
        Assert.Equal(winner, Data.turn);
    }

    [Theory]
    [InlineData("Uptown", "kupa 3, kupa 12, karo 2", "kupa 12")]
    [InlineData("Downtown", "kupa 12, kupa 4, karo 2", "kupa 4")]
    public void ASeatThatCannotFollowOvertrumpsWithTheTrumpThatBeatsTheTrick(string direction, string hand, string thrown)
    {
        // Seat 3 led maca 5 and seat 4 holds the trick with kupa 9, a trump; seat 1 has no maca to
        // follow with.
        QuietTable();
        Data.trump = "kupa";
        Data.gameDir = direction;
        Data.firstThrowCard = Card("maca 5");
        Data.ThrowCards.Add(new UGC2.throwCard { card = Card("maca 5"), player = 3, team = "Blue" });
        Data.ThrowCards.Add(new UGC2.throwCard { card = Card("kupa 9"), player = 4, team = "Red" });
        Game.elAlir = Data.ThrowCards[1];
        Data.player1.AddRange(hand.Split(", ").Select(Card));
        // CardThrow runs as a coroutine for seat 1 of team Blue, and a second lets it throw.
        Game.StartCoroutine((IEnumerator)Call("CardThrow", Data.player1, 1, "Blue"));
        Play.Run("wait 1");
        // The thrown card is a copy named with (Clone): kupa 12 beats kupa 9 Uptown, kupa 4 beats
        // it Downtown, and karo 2 is never chosen.
        Assert.Equal(thrown + "(Clone)", Data.ThrowCards.Last().card.name);
    }

    [Fact]
    public void AnEqualBidThatIsNotNoTrumpLeavesTheEarlierBidStanding()
    {
        QuietTable();
        Data.bid.Add(new UGC2.tuple { num = 4, dir = "Uptown", turn = 1 });
        Data.bid.Add(new UGC2.tuple { num = 0, dir = "Pass", turn = 2 });
        Data.bid.Add(new UGC2.tuple { num = 4, dir = "Downtown", turn = 3 });
        // Run on a worker task with a five second limit, so a DecideBidder that never returns
        // fails the test instead of hanging it.
        Task<object> decide = Task.Run(() => Call("DecideBidder"));
        Assert.True(decide.Wait(5000));
        // The earlier 4 Uptown from seat 1 stands over seat 3's 4 Downtown.
        Assert.Equal(1, ((UGC2.tuple)decide.Result).turn);
    }

    /// <summary>
    /// Rows: trump, lead, hand and the cards left playable. A lead of the trump suit or a little
    /// joker opens only trumps, the big joker counted among them; a lead the hand cannot follow
    /// opens every card.
    /// </summary>
    [Theory]
    [InlineData("kupa", "maca 5", "maca 2, maca 13, kupa 3, big joker, sinek 4", "maca 2, maca 13")]
    [InlineData("kupa", "kupa 5", "maca 2, kupa 3, big joker, sinek 4", "kupa 3, big joker")]
    [InlineData("kupa", "little joker", "maca 2, kupa 3, sinek 4", "kupa 3")]
    [InlineData("kupa", "karo 9", "maca 2, kupa 3, big joker", "maca 2, kupa 3, big joker")]
    public void OnlyCardsThatFollowMayBePlayed(string trump, string lead, string hand, string open)
    {
        QuietTable();
        Data.trump = trump;
        Data.turn = 3;
        Data.firstThrowCard = Card(lead);
        foreach (string name in hand.Split(", "))
            Game.playerHand.Add(UnityEngine.Object.Instantiate(Card(name)));
        // A frame lets the copies start before Player3 unlocks the cards that may follow
        // firstThrowCard.
        Engine.Frame();
        Game.StartCoroutine((IEnumerator)Call("Player3"));
        // Names are compared in hand order, without the copies' (Clone) suffix.
        Assert.Equal(open, string.Join(", ", Game.playerHand.Where(c => Touch(c).touchable).Select(c => c.name.Replace("(Clone)", ""))));
    }

    /// <summary>
    /// After 5 Uptown a 5 is still open, but only as No Trump; after 5 No Trump a 6 is needed.
    /// </summary>
    [Theory]
    [InlineData("Uptown", "press4", "press5")]
    [InlineData("No Trump", "press5", "press6")]
    public void BidsThatCannotOutbidTheLastAreLocked(string lastDirection, string locked, string open)
    {
        ToTable();
        // The last bid is set before the deal is skipped, so the bid popup opens against it.
        Data.lastBidNum = 5;
        Data.lastBidDir = lastDirection;
        Play.Run("click GameController.SkipDeal");
        Assert.Contains("locked", Play.Run("click GameController." + locked));
        Play.Run("click GameController." + open);
        // Uptown at the same number is locked only when the last bid was Uptown.
        Assert.Equal(lastDirection == "Uptown", Play.Run("click GameController.pressUp").Contains("locked"));
        Play.Run("click GameController.pressNo", "click GameController.pressBid");
        Assert.Equal(lastDirection == "Uptown" ? 5 : 6, Data.bid.Single().num);
    }

    /// <summary>
    /// Rows: team, bid, no trump, books of the team's two seats before the last trick, and the
    /// score. The last trick adds one: Blue bidding 4 with 5 and 5 reaches 11, 5 over six, scoring
    /// 5; 4 and 4 reach 9, so -4; Red's no trump 3 with 4 and 4 makes 3, doubled to 6; Blue with 6
    /// and 6 makes 7 and ends the game.
    /// </summary>
    [Theory]
    [InlineData("Blue", 4, false, 5, 5, 5)]
    [InlineData("Blue", 4, false, 4, 4, -4)]
    [InlineData("Red", 3, true, 4, 4, 6)]
    [InlineData("Red", 3, true, 3, 3, -6)]
    [InlineData("Blue", 4, false, 6, 6, 7)]
    public void TheBiddingTeamScoresBooksOverSixOrLosesItsBid(string team, int bid, bool noTrump, int booksA, int booksB, int score)
    {
        QuietTable();
        Data.biddingTeam = team;
        Data.gameBidNum = bid;
        Data.isNoTrump = noTrump;
        Data.gameDir = "Uptown";
        // The last trick is on the table and the hands are empty; seat 1 or 2 wins it for the bidding team.
        int seat = team == "Blue" ? 1 : 2;
        Game.player1.GetComponent<Player1>().books = team == "Blue" ? booksA : 0;
        Game.player3.GetComponent<Player3>().books = team == "Blue" ? booksB : 0;
        Game.player2.GetComponent<Player2>().books = team == "Red" ? booksA : 0;
        Game.player4.GetComponent<Player4>().books = team == "Red" ? booksB : 0;
        // Four cards from seats 1 to 4 fill the trick, and elAlir names the seat that wins it for
        // the scoring.
        foreach (string name in new[] { "kupa 2", "kupa 3", "kupa 4", "kupa 5" })
            Data.ThrowCards.Add(new UGC2.throwCard { card = Card(name), player = Data.ThrowCards.Count + 1 });
        Game.elAlir = Data.ThrowCards[seat - 1];
        // GameOn counts the last trick and scores the hand within the two second wait.
        Game.StartCoroutine((IEnumerator)Call("GameOn"));
        Play.Run("wait 2");
        Assert.Equal(score, team == "Blue" ? Data.blueScore : Data.redScore);
        if (Math.Abs(score) < 7)
        {
            Assert.Equal("Hand end open", State(Game.canvas));
            return;
        }
        // At seven the game is over and the hand's loop ends: no seat takes another turn.
        Assert.Equal("Game Over open", State(Game.canvas));
        // Five more seconds pass with the turn still at the seat that took the last trick.
        Play.Run("wait 5");
        Assert.Equal(seat, Data.turn);
    }
}
