/*
 * Restores a saved card game from gameInfo.dat in Unity's persistent data folder. LoadGame
 * deserializes a GameInfo with a BinaryFormatter whose type lookups go through SaveDataBinder,
 * then copies its scalar fields into this controller, the four player components and the shared
 * UGC2.Instance. If none of the three exit flags is set, it starts a fresh shuffle and deal.
 * Otherwise it rebuilds each saved card list by matching stored suit/value pairs against mainDeck,
 * then restores the bids, table cards, the visible bidding state for the saved phase and the local
 * hand, sorts all four hands and resumes through the GameOn coroutine.
 */
using UnityEngine;
using UnityEngine.UI.Extensions;
using DG.Tweening;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public partial class GameController : MonoBehaviour
{

    /// <summary>
    /// Expects the save file to exist. File.Open with FileMode.Open throws FileNotFoundException if
    /// it is missing, and nothing here catches it, so callers must check first.
    /// </summary>
    public void LoadGame()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // Every type name read from the stream is resolved through SaveDataBinder. A name outside
        // the allowed set makes Deserialize throw a SerializationException before any state below
        // is touched.
        bf.Binder = new SaveDataBinder();
        GameInfo gameInfo;
        // The using block closes the stream as soon as Deserialize returns, even when it throws.
        // The cast throws InvalidCastException if the root object is not a GameInfo.
        using (FileStream file = File.Open(Application.persistentDataPath + "/gameInfo.dat", FileMode.Open))
            gameInfo = (GameInfo)bf.Deserialize(file);
        // Both continue flags on the shared UGC2 instance are cleared up front, so they are off
        // whichever branch below runs.
        UGC2.Instance.canContinue = false;
        UGC2.Instance.continueGame = false;
        // Deck() runs before any of the scans of mainDeck below, which look cards up by suit and
        // value in that list.
        Deck();
        exitInBidding = gameInfo.exitInBidding;
        exitInDiscard = gameInfo.exitInDiscard;
        exitInGame = gameInfo.exitInGame;
        // Each player object carries its own component type (Player1 to Player4), so the books
        // count is set through a separate GetComponent call for each one.
        player1.GetComponent<Player1>().books = gameInfo.player1_books;
        player2.GetComponent<Player2>().books = gameInfo.player2_books;
        player3.GetComponent<Player3>().books = gameInfo.player3_books;
        player4.GetComponent<Player4>().books = gameInfo.player4_books;
        dealer = gameInfo.dealer;
        turnVar = gameInfo.turnVar;
        pausemenuopen = gameInfo.pauseMenuOpen;
        dealTouch = gameInfo.DealTouch;
        flag = gameInfo.Flag;
        pop = gameInfo.Pop;
        bidFlag = gameInfo.BidFlag;
        rankRule = gameInfo.RankRule;
        trump = gameInfo.Trump;
        gaveNum = gameInfo.GaveNum;
        gaveDir = gameInfo.GaveDir;
        // From here the saved fields are copied into the UGC2 singleton. This controller's own
        // fields above and the singleton's fields below are kept separately (for example turnVar
        // and ugcTurnVar, Trump and ugcTrump).
        UGC2.Instance.turn = gameInfo.turn;
        UGC2.Instance.turnVar = gameInfo.ugcTurnVar;
        UGC2.Instance.trump = gameInfo.ugcTrump;
        UGC2.Instance.blueScore = gameInfo.blue_team;
        UGC2.Instance.redScore = gameInfo.red_team;
        UGC2.Instance.bet = gameInfo.bet;
        UGC2.Instance.gameDir = gameInfo.direction;
        UGC2.Instance.isNoTrump = gameInfo.isNoTrump;
        UGC2.Instance.gameStart = gameInfo.GameStart;
        UGC2.Instance.chooseTrump = gameInfo.ChooseTrump;
        UGC2.Instance.play = gameInfo.Play;
        UGC2.Instance.kartAt = gameInfo.KartAt;
        UGC2.Instance.isNoTrump = gameInfo.isNoTrump;
        UGC2.Instance.discard = gameInfo.Discard;
        UGC2.Instance.kittyPop = gameInfo.KittyPop;
        UGC2.Instance.rewarded = gameInfo.Rewarded;
        UGC2.Instance.watchAndEarn = gameInfo.WatchAndEarn;
        UGC2.Instance.daily_Reward = gameInfo.Daily_Reward;
        UGC2.Instance.showRateUs = gameInfo.ShowRateUs;
        UGC2.Instance.lastGameWon = gameInfo.LastGameWon;
        UGC2.Instance.layer = gameInfo.layer;
        UGC2.Instance.layerOut = gameInfo.layerOut;
        UGC2.Instance.lastBidDir = gameInfo.lastBidDir;
        UGC2.Instance.lastBidNum = gameInfo.lastBidNum;
        UGC2.Instance.timeLeft = gameInfo.timeLeft;
        UGC2.Instance.gameWon = gameInfo.gameWon;
        UGC2.Instance.gameLost = gameInfo.gameLost;
        UGC2.Instance.lastBidTurn = gameInfo.lastBidTurn;
        UGC2.Instance.gameDir = gameInfo.gameDir;
        UGC2.Instance.biddingTeam = gameInfo.biddingTeam;
        UGC2.Instance.trumpOrNoTrump = gameInfo.trumpOrNoTrump;
        UGC2.Instance.currentTable = gameInfo.currentTable;
        UGC2.Instance.gameBidNum = gameInfo.gameBidNum;

        // The three exit flags record the phase the game was saved in. When all are false, no
        // round was in progress and a new round is dealt instead of restoring cards.
        if (!exitInBidding && !exitInDiscard && !exitInGame) //oyun basladi 
        {
            // The skip object is shown only on this fresh-deal path and is hidden on the restore
            // path.
            skip.gameObject.SetActive(true);
            Deck();
            Shuffle(mainDeck);
            Deal();
            // After the deal, dealTouch is forced off and turn is reset to 0, so these override
            // the values just copied from the save.
            dealTouch = false;
            UGC2.Instance.turn = 0;
            // The IEnumerator is kept in createHandRoutine before it is started, so the field
            // holds the running hand-building routine.
            createHandRoutine = CreateHand();
            StartCoroutine(createHandRoutine);
        }
        else
        {
            // Restore path. Each saved card list is two parallel lists, suit and value, read at
            // the same index. The value list must be at least as long as the suit list, or the
            // indexing throws ArgumentOutOfRangeException.
            skip.gameObject.SetActive(false);
            //oyun surek bisi

            for (int i = 0; i < gameInfo.atilmis_suit.Count; i++)
            {
                // Linear scan of the whole deck for each saved entry. Every deck card with the
                // same suit and value is added, so a deck with two identical cards would add both,
                // and a saved pair with no match adds nothing.
                for (int j = 0; j < mainDeck.Count; j++)
                {
                    if (mainDeck[j].GetComponent<CardTouch>().suit == gameInfo.atilmis_suit[i] && mainDeck[j].GetComponent<CardTouch>().value == gameInfo.atilmis_value[i])
                    {
                        // The deck object itself is added to thrownCards here, not a copy, unlike
                        // the per-player thrown lists below.
                        UGC2.Instance.thrownCards.Add(mainDeck[j]);
                    }
                }
            }
            for (int i = 0; i < gameInfo.thrownCardsPlayer1suit.Count; i++)
            {
                for (int j = 0; j < mainDeck.Count; j++)
                {
                    if (mainDeck[j].GetComponent<CardTouch>().suit == gameInfo.thrownCardsPlayer1suit[i] && mainDeck[j].GetComponent<CardTouch>().value == gameInfo.thrownCardsPlayer1val[i])
                    {
                        // Each matched card is instantiated as a new object at one fixed point and
                        // shrunk to a near-zero x/y scale. It exists in ThrownCardsPlayerN without
                        // being visibly on the table.
                        GameObject card = Instantiate(mainDeck[j], new Vector3(17f, 225f, 304f), Quaternion.Euler(0, 0, 0));
                        card.transform.localScale = new Vector3(0.0001f, 0.0001f, 0.2999999f);
                        ThrownCardsPlayer1.Add(card);

                    }
                }
            }
            // Same matching and instantiation as for player 1, filling ThrownCardsPlayer2 from its
            // own suit/value lists.
            for (int i = 0; i < gameInfo.thrownCardsPlayer2suit.Count; i++)
            {
                for (int j = 0; j < mainDeck.Count; j++)
                {
                    if (mainDeck[j].GetComponent<CardTouch>().suit == gameInfo.thrownCardsPlayer2suit[i] && mainDeck[j].GetComponent<CardTouch>().value == gameInfo.thrownCardsPlayer2val[i])
                    {
                        GameObject card = Instantiate(mainDeck[j], new Vector3(17f, 225f, 304f), Quaternion.Euler(0, 0, 0));
                        card.transform.localScale = new Vector3(0.0001f, 0.0001f, 0.2999999f);
                        ThrownCardsPlayer2.Add(card);

                    }
                }
            }
            // Same matching and instantiation, filling ThrownCardsPlayer3.
            for (int i = 0; i < gameInfo.thrownCardsPlayer3suit.Count; i++)
            {
                for (int j = 0; j < mainDeck.Count; j++)
                {
                    if (mainDeck[j].GetComponent<CardTouch>().suit == gameInfo.thrownCardsPlayer3suit[i] && mainDeck[j].GetComponent<CardTouch>().value == gameInfo.thrownCardsPlayer3val[i])
                    {
                        GameObject card = Instantiate(mainDeck[j], new Vector3(17f, 225f, 304f), Quaternion.Euler(0, 0, 0));
                        card.transform.localScale = new Vector3(0.0001f, 0.0001f, 0.2999999f);
                        ThrownCardsPlayer3.Add(card);

                    }
                }
            }
            // Same matching and instantiation, filling ThrownCardsPlayer4.
            for (int i = 0; i < gameInfo.thrownCardsPlayer4suit.Count; i++)
            {
                for (int j = 0; j < mainDeck.Count; j++)
                {
                    if (mainDeck[j].GetComponent<CardTouch>().suit == gameInfo.thrownCardsPlayer4suit[i] && mainDeck[j].GetComponent<CardTouch>().value == gameInfo.thrownCardsPlayer4val[i])
                    {
                        GameObject card = Instantiate(mainDeck[j], new Vector3(17f, 225f, 304f), Quaternion.Euler(0, 0, 0));
                        card.transform.localScale = new Vector3(0.0001f, 0.0001f, 0.2999999f);
                        ThrownCardsPlayer4.Add(card);
                    }
                }
            }
            // Called only after all four ThrownCardsPlayerN lists have been rebuilt.
            ShowPlayedCards();
            //OYUNDA ATILMIS KARTLARIN OLUSTURTULMASI
            for (int i = 0; i < gameInfo.yerdekiler_suit.Count; i++)
            {
                for (int j = 0; j < mainDeck.Count; j++)
                {
                    // yerdekiler_player[i] must line up with the suit/value pair at the same
                    // index. Its value, 1 to 4, picks the table position, scale, tilt and team of
                    // the new instance.
                    if (mainDeck[j].GetComponent<CardTouch>().suit == gameInfo.yerdekiler_suit[i] && mainDeck[j].GetComponent<CardTouch>().value == gameInfo.yerdekiler_value[i])
                    {
                        // A player number outside 1 to 4 matches no case, so that card is found
                        // but never instantiated or added to ThrowCards.
                        switch (gameInfo.yerdekiler_player[i])
                        {
                            case 1:
                                // Each case creates a fresh instance at a per-seat world position.
                                // A very short iTween rotation snaps it to that seat's angle.
                                // CardHasSailed is then called on its LayerSorting before it is
                                // recorded.
                                GameObject card1 = Instantiate(mainDeck[j], new Vector3(17f, 261f, 304f), Quaternion.Euler(0, 0, 0));
                                card1.transform.localScale = new Vector3(42f, 42f, 0.2999999f);
                                iTween.RotateTo(card1, new Vector3(-45.0f, 0, -187.4f), 0.001f);

                                card1.GetComponent<LayerSorting>().CardHasSailed();
                                UGC2.throwCard thCard1 = new UGC2.throwCard();
                                thCard1.card = card1;
                                thCard1.player = 1;
                                // Team follows seat parity: players 1 and 3 are "Blue" and players
                                // 2 and 4 are "Red". The elAlir restore below uses the same rule.
                                thCard1.team = "Blue";
                                UGC2.Instance.ThrowCards.Add(thCard1);

                                break;
                            case 2:
                                GameObject card2 = Instantiate(mainDeck[j], new Vector3(183f, 164f, 176f), Quaternion.Euler(0, 0, 0));
                                card2.transform.localScale = new Vector3(44f, 43f, 0.2999999f);
                                iTween.RotateTo(card2, new Vector3(36.6f, 0, 97.2f), 0.001f);
                                card2.GetComponent<LayerSorting>().CardHasSailed();
                                UGC2.throwCard thCard2 = new UGC2.throwCard();
                                thCard2.card = card2;
                                thCard2.player = 2;
                                thCard2.team = "Red";
                                UGC2.Instance.ThrowCards.Add(thCard2);

                                break;
                            case 3:
                                GameObject card3 = Instantiate(mainDeck[j], new Vector3(35f, 51f, 141f), Quaternion.Euler(0, 0, 0));
                                card3.transform.localScale = new Vector3(45f, 45f, 0.2999999f);
                                // Seats 3 and 4 use a 0.5 second rotation, whereas seats 1 and 2
                                // use 0.001 seconds, so these two ease into place visibly.
                                iTween.RotateTo(card3, new Vector3(36.5f, 0, 5.1f), 0.5f);
                                card3.GetComponent<LayerSorting>().CardHasSailed();
                                UGC2.throwCard thCard3 = new UGC2.throwCard();
                                thCard3.card = card3;
                                thCard3.player = 3;
                                thCard3.team = "Blue";
                                UGC2.Instance.ThrowCards.Add(thCard3);

                                break;

                            case 4:
                                GameObject card4 = Instantiate(mainDeck[j], new Vector3(-159f, 167f, -78f), Quaternion.Euler(0, 0, 0));
                                card4.transform.localScale = new Vector3(44f, 43f, 0.2999999f);
                                iTween.RotateTo(card4, new Vector3(36.6f, 0, -95.34f), 0.5f);
                                card4.GetComponent<LayerSorting>().CardHasSailed();
                                UGC2.throwCard thCard4 = new UGC2.throwCard();
                                thCard4.card = card4;
                                thCard4.player = 4;
                                thCard4.team = "Red";
                                UGC2.Instance.ThrowCards.Add(thCard4);
                                break;
                        }
                    }
                }
                // Reassigned after each outer iteration, always to the first entry. If the first
                // saved entry matched no deck card or had an unknown player number, ThrowCards can
                // still be empty here and indexing it throws.
                UGC2.Instance.firstThrowCard = UGC2.Instance.ThrowCards[0].card;
            }


            //OYUN ESNASINDA ELDE OLAN KARTLARIN KONTROLU
            for (int i = 0; i < gameInfo.kitty_num.Count; i++)
            {
                // The kitty and the four hands store the mainDeck objects themselves, not
                // instances. Only player 3's cards are instantiated later to be shown.
                for (int j = 0; j < mainDeck.Count; j++)
                {
                    if (mainDeck[j].GetComponent<CardTouch>().suit == gameInfo.kitty_suit[i] && mainDeck[j].GetComponent<CardTouch>().value == gameInfo.kitty_num[i])
                    {
                        UGC2.Instance.kitty.Add(mainDeck[j]);
                    }
                }
            }

            // player1 to player4 on UGC2.Instance are the card lists for each seat, rebuilt here
            // from suit1/value1 through suit4/value4.
            for (int i = 0; i < gameInfo.suit1.Count; i++)
            {
                for (int j = 0; j < mainDeck.Count; j++)
                {
                    if (mainDeck[j].GetComponent<CardTouch>().suit == gameInfo.suit1[i] && mainDeck[j].GetComponent<CardTouch>().value == gameInfo.value1[i])
                    {
                        UGC2.Instance.player1.Add(mainDeck[j]);

                    }
                }
            }
            for (int i = 0; i < gameInfo.suit2.Count; i++)
            {
                for (int j = 0; j < mainDeck.Count; j++)
                {
                    if (mainDeck[j].GetComponent<CardTouch>().suit == gameInfo.suit2[i] && mainDeck[j].GetComponent<CardTouch>().value == gameInfo.value2[i])
                    {
                        UGC2.Instance.player2.Add(mainDeck[j]);

                    }
                }
            }
            for (int i = 0; i < gameInfo.suit3.Count; i++)
            {
                for (int j = 0; j < mainDeck.Count; j++)
                {
                    if (mainDeck[j].GetComponent<CardTouch>().suit == gameInfo.suit3[i] && mainDeck[j].GetComponent<CardTouch>().value == gameInfo.value3[i])
                    {
                        UGC2.Instance.player3.Add(mainDeck[j]);

                    }
                }
            }
            for (int i = 0; i < gameInfo.suit4.Count; i++)
            {
                for (int j = 0; j < mainDeck.Count; j++)
                {
                    if (mainDeck[j].GetComponent<CardTouch>().suit == gameInfo.suit4[i] && mainDeck[j].GetComponent<CardTouch>().value == gameInfo.value4[i])
                    {
                        UGC2.Instance.player4.Add(mainDeck[j]);

                    }
                }
            }




            // Bids are rebuilt from five parallel lists (bid_dir, bid_koz, bid_num, bid_team,
            // bid_turn). All must have at least bid_dir.Count entries, and the original order is
            // kept, which the bidding display below relies on.
            for(int i=0;i<gameInfo.bid_dir.Count;i++)
            {
                UGC2.tuple restoredBid = new UGC2.tuple();
                restoredBid.dir = gameInfo.bid_dir[i];
                restoredBid.koz = gameInfo.bid_koz[i];
                restoredBid.num = gameInfo.bid_num[i];
                restoredBid.team = gameInfo.bid_team[i];
                restoredBid.turn = gameInfo.bid_turn[i];
                UGC2.Instance.bid.Add(restoredBid);

            }




            //el almaya basladiginda cikan kart
            if (gameInfo.elAlirValue > 0)
            {
                // A saved elAlirValue of 0 or less means no such card was recorded, so elAlir is
                // left as it was.
                for (int j = 0; j < mainDeck.Count; j++)
                {
                    if (mainDeck[j].GetComponent<CardTouch>().suit == gameInfo.elAlirSuit && mainDeck[j].GetComponent<CardTouch>().value == gameInfo.elAlirValue)
                    {
                        // Like the hands, elAlir.card refers to the mainDeck object itself. With
                        // duplicates in the deck, the last match wins.
                        elAlir.card = mainDeck[j];
                        elAlir.player = gameInfo.elAlirPlayer;
                        if (elAlir.player == 1 || elAlir.player == 3)
                        {
                            elAlir.team = "Blue";
                        }
                        else
                        {
                            elAlir.team = "Red";
                        }

                    }
                }
            }
            if (exitInBidding)
            {
                // Bidding phase: the deck animator is put back on the "kitty" state and each
                // bidder's bubble is redrawn from the restored bid history.
                deckAnim.GetComponent<Animator>().Play("kitty");
                // Bids are replayed in saved order. When a seat bid more than once, its later bid
                // overwrites the earlier bubble, so each bubble ends up showing that seat's last
                // bid.
                for (int i = 0; i < UGC2.Instance.bid.Count; i++)
                {

                    // Only turns 1, 2 and 4 have branches. Bids with turn 3 change nothing in the
                    // display here.
                    if (UGC2.Instance.bid[i].turn == 1)
                    {
                        if (UGC2.Instance.bid[i].dir == "Pass")
                        {
                            // Child 3 of the player object holds the bubble. A pass shows only its
                            // child 2 and hides children 0 and 1.
                            player1.transform.GetChild(3).GetChild(0).gameObject.SetActive(false);
                            player1.transform.GetChild(3).GetChild(1).gameObject.SetActive(false);
                            player1.transform.GetChild(3).GetChild(2).gameObject.SetActive(true);
                        }
                        else
                        {
                            player1.transform.GetChild(3).GetChild(0).gameObject.SetActive(true);
                            player1.transform.GetChild(3).GetChild(1).gameObject.SetActive(true);
                            player1.transform.GetChild(3).GetChild(2).gameObject.SetActive(false);
                            // For a real bid, child 1's TextMesh shows the bid number. The dir
                            // string then picks the sprite for child 0: "No Trump" uses ok[2],
                            // "Uptown" uses ok[0] and "Downtown" uses ok[1]. Any other dir leaves
                            // the previous sprite in place.
                            player1.transform.GetChild(3).GetChild(1).GetComponent<TextMesh>().text = UGC2.Instance.bid[i].num.ToString();
                            if (UGC2.Instance.bid[i].dir == "No Trump")
                            {
                                player1.transform.GetChild(3).GetChild(0).GetComponent<SpriteRenderer>().sprite = ok[2];
                            }
                            else if (UGC2.Instance.bid[i].dir == "Uptown")
                            {
                                player1.transform.GetChild(3).GetChild(0).GetComponent<SpriteRenderer>().sprite = ok[0];
                            }
                            else if (UGC2.Instance.bid[i].dir == "Downtown")
                            {
                                player1.transform.GetChild(3).GetChild(0).GetComponent<SpriteRenderer>().sprite = ok[1];
                            }

                        }
                        // The bidding animation is replayed for every bid of this seat, not just
                        // the last one.
                        player1.GetComponent<Animator>().Play("player1 bidding");

                    }
                    else if (UGC2.Instance.bid[i].turn == 2)
                    {
                        // Same bubble logic as for player 1, applied to player2's child 3.
                        if (UGC2.Instance.bid[i].dir == "Pass")
                        {
                            player2.transform.GetChild(3).GetChild(0).gameObject.SetActive(false);
                            player2.transform.GetChild(3).GetChild(1).gameObject.SetActive(false);
                            player2.transform.GetChild(3).GetChild(2).gameObject.SetActive(true);
                        }
                        else
                        {
                            player2.transform.GetChild(3).GetChild(0).gameObject.SetActive(true);
                            player2.transform.GetChild(3).GetChild(1).gameObject.SetActive(true);
                            player2.transform.GetChild(3).GetChild(2).gameObject.SetActive(false);
                            player2.transform.GetChild(3).GetChild(1).GetComponent<TextMesh>().text = UGC2.Instance.bid[i].num.ToString();
                            if (UGC2.Instance.bid[i].dir == "No Trump")
                            {
                                player2.transform.GetChild(3).GetChild(0).GetComponent<SpriteRenderer>().sprite = ok[2];
                            }
                            else if (UGC2.Instance.bid[i].dir == "Uptown")
                            {
                                player2.transform.GetChild(3).GetChild(0).GetComponent<SpriteRenderer>().sprite = ok[0];
                            }
                            else if (UGC2.Instance.bid[i].dir == "Downtown")
                            {
                                player2.transform.GetChild(3).GetChild(0).GetComponent<SpriteRenderer>().sprite = ok[1];
                            }

                        }
                        player2.GetComponent<Animator>().Play("player2 bidding");

                    }
                    else if (UGC2.Instance.bid[i].turn == 4)
                    {
                        // Same bubble logic, applied to player4's child 3.
                        if (UGC2.Instance.bid[i].dir == "Pass")
                        {
                            player4.transform.GetChild(3).GetChild(0).gameObject.SetActive(false);
                            player4.transform.GetChild(3).GetChild(1).gameObject.SetActive(false);
                            player4.transform.GetChild(3).GetChild(2).gameObject.SetActive(true);
                        }
                        else
                        {
                            player4.transform.GetChild(3).GetChild(0).gameObject.SetActive(true);
                            player4.transform.GetChild(3).GetChild(1).gameObject.SetActive(true);
                            player4.transform.GetChild(3).GetChild(2).gameObject.SetActive(false);
                            player4.transform.GetChild(3).GetChild(1).GetComponent<TextMesh>().text = UGC2.Instance.bid[i].num.ToString();
                            if (UGC2.Instance.bid[i].dir == "No Trump")
                            {
                                player4.transform.GetChild(3).GetChild(0).GetComponent<SpriteRenderer>().sprite = ok[2];
                            }
                            else if (UGC2.Instance.bid[i].dir == "Uptown")
                            {
                                player4.transform.GetChild(3).GetChild(0).GetComponent<SpriteRenderer>().sprite = ok[0];
                            }
                            else if (UGC2.Instance.bid[i].dir == "Downtown")
                            {
                                player4.transform.GetChild(3).GetChild(0).GetComponent<SpriteRenderer>().sprite = ok[1];
                            }

                        }
                        player4.GetComponent<Animator>().Play("player4 bidding");


                    }


                }
            }



            else if (exitInDiscard)
            {

                // Discard phase: the bidding bubbles of seats 1, 2 and 4 are hidden because
                // bidding is over. The deck animator still returns to "kitty", and then SetTable
                // is called.
                player1.transform.GetChild(3).gameObject.SetActive(false);
                player2.transform.GetChild(3).gameObject.SetActive(false);
                player4.transform.GetChild(3).gameObject.SetActive(false);
                deckAnim.GetComponent<Animator>().Play("kitty");
                SetTable();


            }
            else if (exitInGame)
            {
                // In-game phase: the deck object is hidden instead of animated, then SetTable is
                // called as in the discard branch.
                deck.gameObject.SetActive(false);
                SetTable();

            }

            // Player 3's cards are instantiated as the visible hand. Each card takes three
            // sorting-order slots starting from 21: card 0 uses 21 to 23, card 1 uses 24 to 26,
            // card 2 uses 27 to 29. Later cards draw over earlier ones, and the step of 3 covers
            // the largest offset used (+2).
            int sortingBase = 21;
            for (int i = 0; i < UGC2.Instance.player3.Count; i++)
            {
                // handPos and handRot are indexed first by hand size minus one, then by slot. For
                // example, a 10-card hand uses row 9, slots 0 to 9. The rows must exist for the
                // restored size.
                int index = UGC2.Instance.player3.Count - 1;
                GameObject card = Instantiate(UGC2.Instance.player3[i], UGC2.Instance.handPos[index][i], Quaternion.Euler(0, 0, 0));
                playerHand.Add(card);
                // startPos records the slot position on the CardTouch component of the new
                // instance.
                card.GetComponent<CardTouch>().startPos = UGC2.Instance.handPos[index][i];
                // Jokers have six renderer children and other cards eight, each with its own
                // offset pattern. A joker prefab with fewer than six children, or a regular card
                // with fewer than eight, would throw here.
                if (card.GetComponent<CardTouch>().suit == "joker")
                {
                    card.transform.GetChild(0).GetComponent<Renderer>().sortingOrder = sortingBase + 1;
                    card.transform.GetChild(1).GetComponent<Renderer>().sortingOrder = sortingBase + 2;
                    card.transform.GetChild(2).GetComponent<Renderer>().sortingOrder = sortingBase + 0;
                    card.transform.GetChild(3).GetComponent<Renderer>().sortingOrder = sortingBase + 0;
                    card.transform.GetChild(4).GetComponent<Renderer>().sortingOrder = sortingBase + 1;
                    card.transform.GetChild(5).GetComponent<Renderer>().sortingOrder = sortingBase + 1;



                }
                else
                {
                    card.transform.GetChild(0).GetComponent<Renderer>().sortingOrder = sortingBase + 1;
                    card.transform.GetChild(1).GetComponent<Renderer>().sortingOrder = sortingBase + 2;
                    card.transform.GetChild(2).GetComponent<Renderer>().sortingOrder = sortingBase + 1;
                    card.transform.GetChild(3).GetComponent<Renderer>().sortingOrder = sortingBase + 1;
                    card.transform.GetChild(4).GetComponent<Renderer>().sortingOrder = sortingBase + 0;
                    card.transform.GetChild(5).GetComponent<Renderer>().sortingOrder = sortingBase + 0;
                    card.transform.GetChild(6).GetComponent<Renderer>().sortingOrder = sortingBase + 1;
                    card.transform.GetChild(7).GetComponent<Renderer>().sortingOrder = sortingBase + 1;


                }

                // Marks the copy as an instantiated hand card on its CardTouch, as opposed to the
                // mainDeck objects stored in UGC2.Instance.player3.
                card.GetComponent<CardTouch>().instantiated = true;
                // The card is already created at its slot, so MoveTo changes nothing there. The
                // visible effect is ScaleFrom growing it from 65 to its prefab scale and RotateTo
                // turning it to the slot angle, both over 2 seconds.
                iTween.MoveTo(card, UGC2.Instance.handPos[index][i], 2f);
                iTween.ScaleFrom(card, new Vector3(65f, 65f, 0f), 2f);
                iTween.RotateTo(card, UGC2.Instance.handRot[index][i], 2f);
                sortingBase += 3;



            }
            // changeSortInt runs after all hand instances exist and before the four hands are
            // sorted.
            changeSortInt();
            // The sort is chosen by the restored trump mode and direction. Exactly "Uptown" picks
            // the up variant, and any other gameDir value, including null, picks the down variant.
            // The same sort is applied to seats 1 to 4.
            if (UGC2.Instance.isNoTrump)
            {
                if (UGC2.Instance.gameDir == "Uptown")
                {

                    NoTrumpUpSort(1);
                    NoTrumpUpSort(2);
                    NoTrumpUpSort(3);
                    NoTrumpUpSort(4);
                }
                else
                {
                    NoTrumpDownSort(1);
                    NoTrumpDownSort(2);
                    NoTrumpDownSort(3);
                    NoTrumpDownSort(4);
                }

            }
            else
            {
                if (UGC2.Instance.gameDir == "Uptown")
                {
                    UptownSort(1);
                    UptownSort(2);
                    UptownSort(3);
                    UptownSort(4);
                }
                else
                {
                    DowntownSort(1);
                    DowntownSort(2);
                    DowntownSort(3);
                    DowntownSort(4);
                }
            }



            // GameOn starts only after every list, bubble and hand above has been restored, so it
            // begins from the fully rebuilt state.
            StartCoroutine(GameOn());

            

        }


    }

    /// <summary>
    /// Binder passed to the BinaryFormatter in LoadGame. It returns a concrete Type for each
    /// assembly/type name pair in the stream and throws for anything outside the allowed set, which
    /// aborts the whole Deserialize call.
    /// </summary>
    private sealed class SaveDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // The lookup uses the assembly-qualified form "typeName, assemblyName". If
            // Type.GetType cannot resolve it, it returns null, and that null falls through to the
            // exception.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            // A type is accepted if it comes from the assembly that defines GameInfo, so the
            // game's own saved classes load. Otherwise it must pass the core-library check below.
            if (type != null && (type.Assembly == typeof(GameInfo).Assembly || IsAllowedSystemType(type)))
            {
                return type;
            }
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }

        private static bool IsAllowedSystemType(Type type)
        {
            // Only types from the core library, the assembly that defines object, can pass this
            // check. Types from any other assembly are rejected.
            if (type.Assembly != typeof(object).Assembly)
            {
                return false;
            }
            // This accepts value types in the System namespace, such as Int32, Boolean or Single,
            // and String. Reference types in System other than String are rejected.
            if (type.Namespace == "System" && (type.IsValueType || type == typeof(string)))
            {
                return true;
            }
            // Generic types such as List<T> in System.Collections.Generic are accepted, which the
            // parallel suit/value lists in GameInfo need. Each generic argument type arrives
            // inside the type name string and is not checked separately by this method.
            return type.IsGenericType && type.Namespace == "System.Collections.Generic";
        }
    }

}
