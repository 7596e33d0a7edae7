/*
 * Captures the running card game into a GameInfo object and writes it with BinaryFormatter to
 * gameInfo.dat under Application.persistentDataPath. Each group of cards is stored as parallel
 * suit and value lists read from every card's CardTouch component. Most of these cards come from
 * the UGC2 singleton, and the rest from this controller's own lists. Scores, turn counters and
 * phase flags are copied one field at a time. SaveAndExit chains an analytics event, SaveGame,
 * UGC2.Instance.SaveIt and LeaveGame in that order, so the file is written before the game is
 * left.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI.Extensions;


public partial class GameController : MonoBehaviour
{
    
    /// <summary>
    /// Logs a GameEnd/Quit analytics event on every call, so a save made through SaveAndExit sends
    /// both its own event and this one.
    /// </summary>
    public void SaveGame()
    {
        // GA event
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
       .SetEventCategory("GameEnd")
       .SetEventAction("Quit"));

        BinaryFormatter bf = new BinaryFormatter();
        // File.Create truncates any existing gameInfo.dat, so each save fully replaces the
        // previous snapshot rather than appending to it.
        FileStream file = File.Create(Application.persistentDataPath + "/gameInfo.dat");

        // The new object goes into both the local and the class's GameInfo member, so after the
        // call that member refers to the same snapshot being written.
        GameInfo gameInfo = GameInfo = new GameInfo();

        // save the thrown cards
        if (UGC2.Instance.thrownCards.Count > 0)
        {
            // Suit and value are added at the same index, so a reader must pair atilmis_suit[i]
            // with atilmis_value[i]. With no thrown cards both lists stay empty.
            for (int i = 0; i < UGC2.Instance.thrownCards.Count; i++)
            {
                gameInfo.atilmis_suit.Add(UGC2.Instance.thrownCards[i].GetComponent<CardTouch>().suit);
                gameInfo.atilmis_value.Add(UGC2.Instance.thrownCards[i].GetComponent<CardTouch>().value);
            }
        }

        if (UGC2.Instance.ThrowCards.Count > 0)
        {
            for (int i = 0; i < UGC2.Instance.ThrowCards.Count; i++)
            {


                // ThrowCards entries pair a card with its player and team. All four lists grow
                // together, so the third entry, for example, lands at index 2 in each of them.
                gameInfo.yerdekiler_suit.Add(UGC2.Instance.ThrowCards[i].card.GetComponent<CardTouch>().suit);
                gameInfo.yerdekiler_value.Add(UGC2.Instance.ThrowCards[i].card.GetComponent<CardTouch>().value);
                gameInfo.yerdekiler_player.Add(UGC2.Instance.ThrowCards[i].player);
                gameInfo.yerdekiler_team.Add(UGC2.Instance.ThrowCards[i].team);

            }
        }

        // Each player's own thrown pile gets its own suit/value pair of lists, so the four piles
        // are kept apart in the saved data.
        if (ThrownCardsPlayer1.Count > 0)
        {
            for (int i = 0; i < ThrownCardsPlayer1.Count; i++)
            {
                gameInfo.thrownCardsPlayer1suit.Add(ThrownCardsPlayer1[i].GetComponent<CardTouch>().suit);
                gameInfo.thrownCardsPlayer1val.Add(ThrownCardsPlayer1[i].GetComponent<CardTouch>().value);
            }
        }

        if (ThrownCardsPlayer2.Count > 0)
        {
            for (int i = 0; i < ThrownCardsPlayer2.Count; i++)
            {
                gameInfo.thrownCardsPlayer2suit.Add(ThrownCardsPlayer2[i].GetComponent<CardTouch>().suit);
                gameInfo.thrownCardsPlayer2val.Add(ThrownCardsPlayer2[i].GetComponent<CardTouch>().value);
            }
        }

        if (ThrownCardsPlayer3.Count > 0)
        {
            for (int i = 0; i < ThrownCardsPlayer3.Count; i++)
            {
                gameInfo.thrownCardsPlayer3suit.Add(ThrownCardsPlayer3[i].GetComponent<CardTouch>().suit);
                gameInfo.thrownCardsPlayer3val.Add(ThrownCardsPlayer3[i].GetComponent<CardTouch>().value);
            }
        }
        if (ThrownCardsPlayer4.Count > 0)
        {
            for (int i = 0; i < ThrownCardsPlayer4.Count; i++)
            {
                gameInfo.thrownCardsPlayer4suit.Add(ThrownCardsPlayer4[i].GetComponent<CardTouch>().suit);
                gameInfo.thrownCardsPlayer4val.Add(ThrownCardsPlayer4[i].GetComponent<CardTouch>().value);
            }
        }

        // Hands are saved in full with no count check; an empty hand simply produces empty lists.
        for (int i = 0; i < UGC2.Instance.player1.Count; i++)
        {
            gameInfo.suit1.Add(UGC2.Instance.player1[i].GetComponent<CardTouch>().suit);
            gameInfo.value1.Add(UGC2.Instance.player1[i].GetComponent<CardTouch>().value);
        }

        for (int i = 0; i < UGC2.Instance.player2.Count; i++)
        {
            gameInfo.suit2.Add(UGC2.Instance.player2[i].GetComponent<CardTouch>().suit);
            gameInfo.value2.Add(UGC2.Instance.player2[i].GetComponent<CardTouch>().value);
        }

        // Seat 3's hand is read from this controller's playerHand, not from a list on UGC2 as
        // seats 1, 2 and 4 are.
        for (int i = 0; i < playerHand.Count; i++)
        {
            gameInfo.suit3.Add(playerHand[i].GetComponent<CardTouch>().suit);
            gameInfo.value3.Add(playerHand[i].GetComponent<CardTouch>().value);
        }

        for (int i = 0; i < UGC2.Instance.player4.Count; i++)
        {
            gameInfo.suit4.Add(UGC2.Instance.player4[i].GetComponent<CardTouch>().suit);
            gameInfo.value4.Add(UGC2.Instance.player4[i].GetComponent<CardTouch>().value);
        }

        // Each bid becomes one index across five parallel lists, so a bid is rebuilt from the
        // entries at that same index.
        for (int i = 0; i < UGC2.Instance.bid.Count; i++)
        {
            gameInfo.bid_koz.Add(UGC2.Instance.bid[i].koz);
            gameInfo.bid_dir.Add(UGC2.Instance.bid[i].dir);
            gameInfo.bid_num.Add(UGC2.Instance.bid[i].num);
            gameInfo.bid_team.Add(UGC2.Instance.bid[i].team);
            gameInfo.bid_turn.Add(UGC2.Instance.bid[i].turn);
        }

        // Value is added before suit here, the reverse of the other loops. Only the index pairing
        // between kitty_num and kitty_suit matters.
        for (int i = 0; i < UGC2.Instance.kitty.Count; i++)
        {
            gameInfo.kitty_num.Add(UGC2.Instance.kitty[i].GetComponent<CardTouch>().value);
            gameInfo.kitty_suit.Add(UGC2.Instance.kitty[i].GetComponent<CardTouch>().suit);
        }

        // Runs only when elAlir.card is a live Unity object. Otherwise the four elAlir fields keep
        // GameInfo's defaults.
        if (elAlir.card)
        {
            gameInfo.elAlirSuit = elAlir.card.GetComponent<CardTouch>().suit;
            gameInfo.elAlirValue = elAlir.card.GetComponent<CardTouch>().value;
            gameInfo.elAlirPlayer = elAlir.player;
            gameInfo.elAlirTeam = elAlir.team;
        }

        


        gameInfo.direction = UGC2.Instance.gameDir;
        gameInfo.isNoTrump = UGC2.Instance.isNoTrump;

        // Book counts come from a different component type on each player object, Player1 through
        // Player4, matched to that seat.
        gameInfo.player1_books = player1.GetComponent<Player1>().books;
        gameInfo.player2_books = player2.GetComponent<Player2>().books;
        gameInfo.player3_books = player3.GetComponent<Player3>().books;
        gameInfo.player4_books = player4.GetComponent<Player4>().books;
        gameInfo.blue_team = UGC2.Instance.blueScore;
        gameInfo.red_team = UGC2.Instance.redScore;
        gameInfo.bet = UGC2.Instance.bet;
        gameInfo.dealer = dealer;
        gameInfo.ugcTurnVar = UGC2.Instance.turnVar;
        gameInfo.turnVar = turnVar;
        gameInfo.turn = UGC2.Instance.turn;
        gameInfo.pauseMenuOpen = pausemenuopen;
        gameInfo.DealTouch = dealTouch;
        gameInfo.Flag = flag;
        gameInfo.Pop = pop;
        gameInfo.BidFlag = bidFlag;
        gameInfo.RankRule = rankRule;
        gameInfo.Trump = trump;
        gameInfo.ugcTrump = UGC2.Instance.trump;
        gameInfo.GaveNum = gaveNum;
        gameInfo.GaveDir = gaveDir;
        gameInfo.GameStart = UGC2.Instance.gameStart;
        gameInfo.ChooseTrump = UGC2.Instance.chooseTrump;
        gameInfo.Play = UGC2.Instance.play;
        gameInfo.KartAt = UGC2.Instance.kartAt;
        gameInfo.isNoTrump = UGC2.Instance.isNoTrump;
    gameInfo.Discard = UGC2.Instance.discard;
    gameInfo.KittyPop = UGC2.Instance.kittyPop;
    gameInfo.Rewarded = UGC2.Instance.rewarded;
    gameInfo.WatchAndEarn = UGC2.Instance.watchAndEarn;
    gameInfo.Daily_Reward = UGC2.Instance.daily_Reward;
    gameInfo.ShowRateUs = UGC2.Instance.showRateUs;
    gameInfo.LastGameWon = UGC2.Instance.lastGameWon;

    gameInfo.layer = UGC2.Instance.layer;
        gameInfo.layerOut = UGC2.Instance.layerOut;
        gameInfo.lastBidDir = UGC2.Instance.lastBidDir;
        gameInfo.lastBidNum = UGC2.Instance.lastBidNum;
        gameInfo.timeLeft = UGC2.Instance.timeLeft;
        gameInfo.gameWon = UGC2.Instance.gameWon;
        gameInfo.gameLost = UGC2.Instance.gameLost;
        gameInfo.lastBidTurn = UGC2.Instance.lastBidTurn;
        gameInfo.gameDir = UGC2.Instance.gameDir;
        gameInfo.biddingTeam = UGC2.Instance.biddingTeam;
        gameInfo.trumpOrNoTrump = UGC2.Instance.trumpOrNoTrump;
        gameInfo.currentTable = UGC2.Instance.currentTable;
        gameInfo.gameBidNum = UGC2.Instance.gameBidNum;

        gameInfo.exitInBidding = exitInBidding;
        gameInfo.exitInDiscard = exitInDiscard;
        gameInfo.exitInGame = exitInGame;
        // Always set to true, so every file written here is marked as resumable.
        gameInfo.canContinue = true;

        // BinaryFormatter writes the whole GameInfo object graph, which requires GameInfo and the
        // types it holds to be marked serializable.
        bf.Serialize(file, gameInfo);
        file.Close();
    }


    public void SaveAndExit()
    {
        // GA event
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
       .SetEventCategory("GameEnd")
       .SetEventAction("Save and Exit"));

        // Writes gameInfo.dat before UGC2 saves its own data and before LeaveGame runs, so the
        // snapshot reflects the table as it stood when the player chose to exit.
        SaveGame();
        UGC2.Instance.SaveIt();
        LeaveGame();
    }

     

    private void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";
    }
    
}
