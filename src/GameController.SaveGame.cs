using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI.Extensions;


public partial class GameController : MonoBehaviour
{
    
    /// <summary>
    /// Writes the current game to gameInfo.dat in persistentDataPath so it can be resumed. This
    /// always logs a "Quit" event, so SaveAndExit sends two GameEnd events: "Save and Exit", then
    /// "Quit".
    /// </summary>
    public void SaveGame()
    {
        // GA event
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
       .SetEventCategory("GameEnd")
       .SetEventAction("Quit"));

        BinaryFormatter bf = new BinaryFormatter();
        // File.Create replaces any earlier save, so only one game is kept at a time.
        FileStream file = File.Create(Application.persistentDataPath + "/gameInfo.dat");

        // The new object is also assigned to the GameInfo member, so that member and the file
        // describe the same snapshot.
        GameInfo gi = GameInfo = new GameInfo();

        // save the thrown cards
        if (UGC2.Instance.thrownCards.Count > 0)
        {
            // Each suit list and its value list are filled in the same pass, so index i in both
            // describes the same card; a loader must pair them by index.
            for (int i = 0; i < UGC2.Instance.thrownCards.Count; i++)
            {
                gi.atilmis_suit.Add(UGC2.Instance.thrownCards[i].GetComponent<CardTouch>().suit);
                gi.atilmis_value.Add(UGC2.Instance.thrownCards[i].GetComponent<CardTouch>().value);
            }
        }

        if (UGC2.Instance.ThrowCards.Count > 0)
        {
            for (int i = 0; i < UGC2.Instance.ThrowCards.Count; i++)
            {


                // Table cards keep four index-aligned lists (suit, value, player, team), one entry
                // per card on the table, in the order they were played.
                gi.yerdekiler_suit.Add(UGC2.Instance.ThrowCards[i].card.GetComponent<CardTouch>().suit);
                gi.yerdekiler_value.Add(UGC2.Instance.ThrowCards[i].card.GetComponent<CardTouch>().value);
                gi.yerdekiler_player.Add(UGC2.Instance.ThrowCards[i].player);
                gi.yerdekiler_team.Add(UGC2.Instance.ThrowCards[i].team);

            }
        }

        if (ThrownCardsPlayer1.Count > 0)
        {
            for (int i = 0; i < ThrownCardsPlayer1.Count; i++)
            {
                gi.thrownCardsPlayer1suit.Add(ThrownCardsPlayer1[i].GetComponent<CardTouch>().suit);
                gi.thrownCardsPlayer1val.Add(ThrownCardsPlayer1[i].GetComponent<CardTouch>().value);
            }
        }

        if (ThrownCardsPlayer2.Count > 0)
        {
            for (int i = 0; i < ThrownCardsPlayer2.Count; i++)
            {
                gi.thrownCardsPlayer2suit.Add(ThrownCardsPlayer2[i].GetComponent<CardTouch>().suit);
                gi.thrownCardsPlayer2val.Add(ThrownCardsPlayer2[i].GetComponent<CardTouch>().value);
            }
        }

        if (ThrownCardsPlayer3.Count > 0)
        {
            for (int i = 0; i < ThrownCardsPlayer3.Count; i++)
            {
                gi.thrownCardsPlayer3suit.Add(ThrownCardsPlayer3[i].GetComponent<CardTouch>().suit);
                gi.thrownCardsPlayer3val.Add(ThrownCardsPlayer3[i].GetComponent<CardTouch>().value);
            }
        }
        if (ThrownCardsPlayer4.Count > 0)
        {
            for (int i = 0; i < ThrownCardsPlayer4.Count; i++)
            {
                gi.thrownCardsPlayer4suit.Add(ThrownCardsPlayer4[i].GetComponent<CardTouch>().suit);
                gi.thrownCardsPlayer4val.Add(ThrownCardsPlayer4[i].GetComponent<CardTouch>().value);
            }
        }

        for (int i = 0; i < UGC2.Instance.player1.Count; i++)
        {
            gi.suit1.Add(UGC2.Instance.player1[i].GetComponent<CardTouch>().suit);
            gi.value1.Add(UGC2.Instance.player1[i].GetComponent<CardTouch>().value);
        }

        for (int i = 0; i < UGC2.Instance.player2.Count; i++)
        {
            gi.suit2.Add(UGC2.Instance.player2[i].GetComponent<CardTouch>().suit);
            gi.value2.Add(UGC2.Instance.player2[i].GetComponent<CardTouch>().value);
        }

        // The third hand is read from this controller's playerHand, not from UGC2, unlike the
        // other three hands.
        for (int i = 0; i < playerHand.Count; i++)
        {
            gi.suit3.Add(playerHand[i].GetComponent<CardTouch>().suit);
            gi.value3.Add(playerHand[i].GetComponent<CardTouch>().value);
        }

        for (int i = 0; i < UGC2.Instance.player4.Count; i++)
        {
            gi.suit4.Add(UGC2.Instance.player4[i].GetComponent<CardTouch>().suit);
            gi.value4.Add(UGC2.Instance.player4[i].GetComponent<CardTouch>().value);
        }

        // Each bid is split into five index-aligned lists, so bid i is rebuilt from entry i of
        // every list.
        for (int i = 0; i < UGC2.Instance.bid.Count; i++)
        {
            gi.bid_koz.Add(UGC2.Instance.bid[i].koz);
            gi.bid_dir.Add(UGC2.Instance.bid[i].dir);
            gi.bid_num.Add(UGC2.Instance.bid[i].num);
            gi.bid_team.Add(UGC2.Instance.bid[i].team);
            gi.bid_turn.Add(UGC2.Instance.bid[i].turn);
        }

        for (int i = 0; i < UGC2.Instance.kitty.Count; i++)
        {
            // Here value is added before suit. The lists are independent, so order inside the loop
            // does not matter, but both must have the same length.
            gi.kitty_num.Add(UGC2.Instance.kitty[i].GetComponent<CardTouch>().value);
            gi.kitty_suit.Add(UGC2.Instance.kitty[i].GetComponent<CardTouch>().suit);
        }

        // The elAlir fields are set only when a card is held. Otherwise they keep GameInfo's
        // defaults, which a loader has to treat as "no card".
        if (elAlir.card)
        {
            gi.elAlirSuit = elAlir.card.GetComponent<CardTouch>().suit;
            gi.elAlirValue = elAlir.card.GetComponent<CardTouch>().value;
            gi.elAlirPlayer = elAlir.player;
            gi.elAlirTeam = elAlir.team;
        }

        


        gi.direction = UGC2.Instance.gameDir;
        gi.isNoTrump = UGC2.Instance.isNoTrump;

        // Books come from each player's own component, so player1 to player4 must carry Player1 to
        // Player4 components respectively.
        gi.player1_books = player1.GetComponent<Player1>().books;
        gi.player2_books = player2.GetComponent<Player2>().books;
        gi.player3_books = player3.GetComponent<Player3>().books;
        gi.player4_books = player4.GetComponent<Player4>().books;
        gi.blue_team = UGC2.Instance.blueScore;
        gi.red_team = UGC2.Instance.redScore;
        gi.bet = UGC2.Instance.bet;
        gi.dealer = dealer;
        gi.ugcTurnVar = UGC2.Instance.turnVar;
        gi.turnVar = turnVar;
        gi.turn = UGC2.Instance.turn;
        gi.pauseMenuOpen = pausemenuopen;
        gi.DealTouch = dealTouch;
        gi.Flag = flag;
        gi.Pop = pop;
        gi.BidFlag = bidFlag;
        gi.RankRule = rankRule;
        gi.Trump = trump;
        gi.ugcTrump = UGC2.Instance.trump;
        gi.GaveNum = gaveNum;
        gi.GaveDir = gaveDir;
        gi.GameStart = UGC2.Instance.gameStart;
        gi.ChooseTrump = UGC2.Instance.chooseTrump;
        gi.Play = UGC2.Instance.play;
        gi.KartAt = UGC2.Instance.kartAt;
        gi.isNoTrump = UGC2.Instance.isNoTrump;
    gi.Discard = UGC2.Instance.discard;
    gi.KittyPop = UGC2.Instance.kittyPop;
    gi.Rewarded = UGC2.Instance.rewarded;
    gi.WatchAndEarn = UGC2.Instance.watchAndEarn;
    gi.Daily_Reward = UGC2.Instance.daily_Reward;
    gi.ShowRateUs = UGC2.Instance.showRateUs;
    gi.LastGameWon = UGC2.Instance.lastGameWon;

    gi.layer = UGC2.Instance.layer;
        gi.layerOut = UGC2.Instance.layerOut;
        gi.lastBidDir = UGC2.Instance.lastBidDir;
        gi.lastBidNum = UGC2.Instance.lastBidNum;
        gi.timeLeft = UGC2.Instance.timeLeft;
        gi.gameWon = UGC2.Instance.gameWon;
        gi.gameLost = UGC2.Instance.gameLost;
        gi.lastBidTurn = UGC2.Instance.lastBidTurn;
        gi.gameDir = UGC2.Instance.gameDir;
        gi.biddingTeam = UGC2.Instance.biddingTeam;
        gi.trumpOrNoTrump = UGC2.Instance.trumpOrNoTrump;
        gi.currentTable = UGC2.Instance.currentTable;
        gi.gameBidNum = UGC2.Instance.gameBidNum;

        gi.exitInBidding = exitInBidding;
        gi.exitInDiscard = exitInDiscard;
        gi.exitInGame = exitInGame;
        // Marks the save as resumable; nothing here ever sets it back to false.
        gi.canContinue = true;

        // Serialization happens after every field is filled, so the file holds one complete
        // snapshot. BinaryFormatter ties the format to the GameInfo type, so renaming or retyping
        // its fields affects reading older saves.
        bf.Serialize(file, gi);
        file.Close();
    }


    public void SaveAndExit()
    {
        // GA event
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
       .SetEventCategory("GameEnd")
       .SetEventAction("Save and Exit"));

        // The game file is written before UGC2's own SaveIt and before LeaveGame, while the card
        // objects and flags this reads still hold the live state.
        SaveGame();
        UGC2.Instance.SaveIt();
        LeaveGame();
    }

     

    private void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";
    }
    
}
