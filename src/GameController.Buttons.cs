/*
 * Button handlers for the card table: choosing a trump or a rank direction, confirming the kitty
 * discard, starting or leaving a game and opening the coin-loss prompt. Every handler reads or
 * writes the shared UGC2.Instance state, and the reset handlers clear its round fields before
 * loading "begin" or "Main menu". The trump and direction handlers each close the bid popup, hide
 * the dark overlay, show a badge sprite on a child of table and set a local flag. pressDiscard
 * acts only once all six discard slots hold a card; it merges the kitty into the hand, lays it out
 * and sorts it again, then closes the kitty popups.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using UnityEngine.UI.Extensions;

public partial class GameController : MonoBehaviour {

    /// <summary>
    /// Each trump handler stores its suit name in UGC2.Instance.trump and takes its badge from
    /// Table.trumps, whose order is karo 0, kupa 1, maca 2, sinek 3, so this one uses index 1.
    /// </summary>
    public void TrumpKupa()
    {
        UGC2.Instance.trump = "kupa";
        bidPop.GetComponent<Animator>().Play("trump_close");
        dark.SetActive(false);

        // Child 1 of table holds the trump badge and child 2 holds the direction badge; each badge
        // is given its sprite and then activated.
        table.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = table.GetComponent<Table>().trumps[1];
        table.transform.GetChild(1).gameObject.SetActive(true);
        trump = true;
    }

    public void TrumpSinek()
    {
        UGC2.Instance.trump = "sinek";
        bidPop.GetComponent<Animator>().Play("trump_close");
        dark.SetActive(false);

        table.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = table.GetComponent<Table>().trumps[3];
        table.transform.GetChild(1).gameObject.SetActive(true);
        trump = true;
    }

    public void TrumpKaro()
    {
        UGC2.Instance.trump = "karo";
        bidPop.GetComponent<Animator>().Play("trump_close");
        dark.SetActive(false);

        table.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = table.GetComponent<Table>().trumps[0];
        table.transform.GetChild(1).gameObject.SetActive(true);
        trump = true;
    }

    public void TrumpMaca()
    {
        UGC2.Instance.trump = "maca";
        bidPop.GetComponent<Animator>().Play("trump_close");
        dark.SetActive(false);

        table.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = table.GetComponent<Table>().trumps[2];
        table.transform.GetChild(1).gameObject.SetActive(true);
        trump = true;
    }

    /// <summary>
    /// gameDir takes "Uptown" or "Downtown", and pressDiscard compares against these exact strings
    /// to pick a sort. upDown[0] is the Uptown badge and upDown[1] is the Downtown one, both shown
    /// on child 2 of table.
    /// </summary>
    public void pressUptown()
    {
        UGC2.Instance.gameDir = "Uptown";
        bidPop.GetComponent<Animator>().Play("rankrule_close");
        table.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = table.GetComponent<Table>().upDown[0];
        table.transform.GetChild(2).gameObject.SetActive(true);
        dark.SetActive(false);
        // rankRule records that a direction has been chosen, as the trump field does for the suit.
        rankRule = true;
    }

    public void pressDowntown()
    {
        UGC2.Instance.gameDir = "Downtown";
        bidPop.GetComponent<Animator>().Play("rankrule_close");
        table.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = table.GetComponent<Table>().upDown[1];
        table.transform.GetChild(2).gameObject.SetActive(true);
        dark.SetActive(false);
        rankRule = true;
    }

    /// <summary>
    /// Does nothing until isDiscardFull reports six filled slots, so an early press leaves the
    /// popup open. Then the six chosen cards are moved under kittyDiscard, the kitty cards join
    /// playerHand and every card is tweened to its new place.
    /// </summary>
    public void pressDiscard()
    {
        if (isDiscardFull())
        {
            for (int a = 0; a < 6; a++)
            {
                // Only the Transform parent changes here; the slots keep their card and isEmpty
                // values until StartNewGame, LeaveGame or returnMenu clear them.
                UGC2.Instance.discardPos[a].card.transform.SetParent(kittyDiscard.transform);
            }
            for (int a = 0; a < kittyHand.Count; a++)
            {
                playerHand.Add(kittyHand[a]);
            }
            for (int a = 0; a < playerHand.Count; a++)
            {
                // handPos and handRot are indexed first by hand size minus one, then by card
                // index. With 13 cards, row 12 gives the places of cards 0 to 12. Count is read
                // after the kitty is added, so the layout fits the merged hand.
                iTween.MoveTo(playerHand[a], UGC2.Instance.handPos[playerHand.Count - 1][a], 0.5f);
                iTween.RotateTo(playerHand[a], UGC2.Instance.handRot[playerHand.Count - 1][a], 0.5f);
                // Each card's CardTouch gets the same target as its tween in startPos, and its
                // touch count, istouch and selected flags are reset, so no card keeps selection
                // state from the discard step.
                playerHand[a].GetComponent<CardTouch>().startPos = UGC2.Instance.handPos[playerHand.Count - 1][a];
                playerHand[a].GetComponent<CardTouch>().touchCount = 0;
                playerHand[a].GetComponent<CardTouch>().istouch = false;
                playerHand[a].GetComponent<CardTouch>().selected = false;
            }

            // A gameDir that is neither "Uptown" nor "Downtown" leaves the hand unsorted. Only the
            // trump branches call changeSortInt before sorting; the no-trump sorts run without it.
            // Every sort is called with 3.
            if (UGC2.Instance.gameDir == "Uptown")
            {
                if (UGC2.Instance.isNoTrump)
                {
                    NoTrumpUpSort(3);
                }
                else
                {
                    changeSortInt();
                    UptownSort(3);
                }
            }
            else if (UGC2.Instance.gameDir == "Downtown")
            {
                if (UGC2.Instance.isNoTrump)
                {
                    NoTrumpDownSort(3);
                }
                else
                {
                    changeSortInt();
                    DowntownSort(3);
                }
            }

            // LayerOrder runs by name through Invoke 0.5 s later, the same length as the move and
            // rotate tweens above.
            Invoke("LayerOrder", 0.5f);
            kittyDiscard.GetComponent<Animator>().Play("kitty_discard_close");
            bidPop.GetComponent<Animator>().Play("kitty_close");
            dark.SetActive(false);

            // Clearing kittyPop and setting discard mark the kitty step as finished.
            UGC2.Instance.kittyPop = false;
            UGC2.Instance.discard = true;
        }
    }

    /// <summary>
    /// Returns false at the first of the six slots whose isEmpty is true, so all six must be
    /// filled; discardPos needs at least six entries.
    /// </summary>
    private bool isDiscardFull()
    {
        for (int a = 0; a < 6; a++)
        {
            if (UGC2.Instance.discardPos[a].isEmpty == true)    return false;
        }
        return true;
    }

    /// <summary>
    /// Resets the round fields of UGC2.Instance, picks the three opponent avatars again, applies
    /// the speed setting and, if the current table's fee can be paid, deducts it and reloads
    /// "begin". When coin is below the fee, or currentTable matches none of the five names, no
    /// scene loads and the reset state stays in place.
    /// </summary>
    public void StartNewGame()
    {
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
                                  .SetEventCategory("GameEnd")
                                  .SetEventAction("Continue"));

        UGC2.Instance.chooseTrump = false;
        UGC2.Instance.kittyPop = false;
        UGC2.Instance.discard = false;
        UGC2.Instance.isNoTrump = false;
        UGC2.Instance.kartAt = false;
        UGC2.Instance.lastBidNum = 0;
        UGC2.Instance.play = false;
        UGC2.Instance.lastBidDir = "Start";
        UGC2.Instance.lastBidTurn = 0;
        UGC2.Instance.gameStart = false;
        // These are the starting sorting layers. LayerSorting raises layerOut by 4 for each card
        // played.
        UGC2.Instance.layer = 39;
        UGC2.Instance.layerOut = 3;
        UGC2.Instance.upCount = 0;
        UGC2.Instance.bid = new List<UGC2.tuple>();

        UGC2.Instance.ThrowCards = new List<UGC2.throwCard>();

        UGC2.Instance.trump = string.Empty;
        UGC2.Instance.gameDir = string.Empty;
        UGC2.Instance.gameBidNum = 0;
        UGC2.Instance.biddingTeam = string.Empty;
        UGC2.Instance.blueScore = 0;
        UGC2.Instance.redScore = 0;
        UGC2.Instance.firstThrowCard = null;

        // These two grandchildren of the game-over panel are hidden again for the next game;
        // returnMenu hides them too, LeaveGame does not.
        gameOver.transform.GetChild(1).GetChild(3).GetChild(1).gameObject.SetActive(false);
        gameOver.transform.GetChild(1).GetChild(6).GetChild(1).gameObject.SetActive(false);

        // The lists below are emptied in place rather than replaced, so any other holder of the
        // same list object also sees them empty.
        while (UGC2.Instance.thrownCards.Count > 0)
        {
            UGC2.Instance.thrownCards.RemoveAt(0);
        }

        for (int a = 0; a < 6; a++)
        {
            // Every discard slot is marked empty again, which isDiscardFull needs before the next
            // discard can be confirmed.
            UGC2.Instance.discardPos[a].card = null;
            UGC2.Instance.discardPos[a].isEmpty = true;
        }

        while (UGC2.Instance.player3.Count > 0)
        {
            UGC2.Instance.player3.RemoveAt(0);
        }
        while (UGC2.Instance.player1.Count > 0)
        {
            UGC2.Instance.player1.RemoveAt(0);
        }
        while (UGC2.Instance.player2.Count > 0)
        {
            UGC2.Instance.player2.RemoveAt(0);
        }
        while (UGC2.Instance.player4.Count > 0)
        {
            UGC2.Instance.player4.RemoveAt(0);
        }
        while (UGC2.Instance.kitty.Count > 0)
        {
            UGC2.Instance.kitty.RemoveAt(0);
        }
        while (UGC2.Instance.bid.Count > 0)
        {
            UGC2.Instance.bid.RemoveAt(0);
        }

        // The copy keeps removals out of otherAvatars. selectedProfile is 1-based: profile 1
        // removes index 0. Integer Random.Range excludes its upper bound, so each pick is a valid
        // index, and removing it keeps player_1, player_2 and player_4 distinct. otherAvatars
        // needs at least four entries.
        List<Sprite> avatars = new List<Sprite>();
        for (int a = 0; a < UGC2.Instance.otherAvatars.Count; a++)
        {
            avatars.Add(UGC2.Instance.otherAvatars[a]);
        }
        avatars.RemoveAt(UGC2.Instance.selectedProfile - 1);
        int index = Random.Range(0, avatars.Count);
        UGC2.Instance.player_1 = avatars[index];
        avatars.RemoveAt(index);
        index = Random.Range(0, avatars.Count);
        UGC2.Instance.player_2 = avatars[index];
        avatars.RemoveAt(index);
        index = Random.Range(0, avatars.Count);
        UGC2.Instance.player_4 = avatars[index];

        // fastMode runs everything driven by scaled time at 1.5 times speed; otherwise the time
        // scale returns to 1.
        if (UGC2.Instance.fastMode)
        {
            Time.timeScale = 1.5f;
        }
        else
        {
            Time.timeScale = 1.0f;
        }
        // Fees by table: Play Now 100, Green Room 500, Red Room 1000, Blue Room 2500, Turquoise
        // Room 5000. Play Now keeps the current currTable, and the others set it to 1 through 4,
        // which HandBar uses to pick its sprite. Example: Red Room with 1200 coins leaves 200 and
        // currTable 2.
        if(UGC2.Instance.currentTable == "Play Now" && UGC2.Instance.coin >= 100)
        {
            UGC2.Instance.bet = 100;
            UGC2.Instance.coin -= 100;
            SceneManager.LoadScene("begin");
        }
        else if(UGC2.Instance.currentTable == "Green Room" && UGC2.Instance.coin >= 500)
        {
            UGC2.Instance.bet = 500;
            UGC2.Instance.coin -= 500;
            UGC2.Instance.currTable = 1;
            SceneManager.LoadScene("begin");
        }
        else if(UGC2.Instance.currentTable == "Red Room" && UGC2.Instance.coin >= 1000)
        {
            UGC2.Instance.bet = 1000;
            UGC2.Instance.coin -= 1000;
            UGC2.Instance.currTable = 2;
            SceneManager.LoadScene("begin");
        }
        else if(UGC2.Instance.currentTable == "Blue Room" && UGC2.Instance.coin >= 2500)
        {
            UGC2.Instance.bet = 2500;
            UGC2.Instance.coin -= 2500;
            UGC2.Instance.currTable = 3;
            SceneManager.LoadScene("begin");
        }
        else if(UGC2.Instance.currentTable == "Turquoise Room" && UGC2.Instance.coin >= 5000)
        {
            UGC2.Instance.bet = 5000;
            UGC2.Instance.coin -=  5000;
            UGC2.Instance.currTable = 4;
            SceneManager.LoadScene("begin");
        }
    }

    /// <summary>
    /// Each room handler starts a game from the menu. It stores the name StartNewGame later
    /// compares against, sets bet, coin and currTable as the matching branch there does, picks
    /// avatars the same way and loads "begin".
    /// </summary>
    public void GreenRoom()
    {
        // This string must match StartNewGame's comparison exactly, or a later continue loads
        // nothing.
        UGC2.Instance.currentTable = "Green Room";
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
                                  .SetEventCategory("GameStart")
                                  .SetEventAction("GreenRoom"));
        UGC2.Instance.bet = 500;
        UGC2.Instance.coin -= 500;
        List<Sprite> avatars = new List<Sprite>();
        for (int a = 0; a < UGC2.Instance.otherAvatars.Count; a++)
        {
            avatars.Add(UGC2.Instance.otherAvatars[a]);
        }
        avatars.RemoveAt(UGC2.Instance.selectedProfile - 1);
        int index = Random.Range(0, avatars.Count);
        UGC2.Instance.player_1 = avatars[index];
        avatars.RemoveAt(index);
        index = Random.Range(0, avatars.Count);
        UGC2.Instance.player_2 = avatars[index];
        avatars.RemoveAt(index);
        index = Random.Range(0, avatars.Count);
        UGC2.Instance.player_4 = avatars[index];
        UGC2.Instance.currTable = 1;
        SceneManager.LoadScene("begin");
    }
    /// <summary>
    /// Red Room: fee 1000, currTable 2.
    /// </summary>
    public void RedRoom()
    {
        UGC2.Instance.currentTable = "Red Room";
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
                                  .SetEventCategory("GameStart")
                                  .SetEventAction("RedRoom"));
        UGC2.Instance.bet = 1000;
        UGC2.Instance.coin -= 1000;
        List<Sprite> avatars = new List<Sprite>();
        for (int a = 0; a < UGC2.Instance.otherAvatars.Count; a++)
        {
            avatars.Add(UGC2.Instance.otherAvatars[a]);
        }
        avatars.RemoveAt(UGC2.Instance.selectedProfile - 1);
        int index = Random.Range(0, avatars.Count);
        UGC2.Instance.player_1 = avatars[index];
        avatars.RemoveAt(index);
        index = Random.Range(0, avatars.Count);
        UGC2.Instance.player_2 = avatars[index];
        avatars.RemoveAt(index);
        index = Random.Range(0, avatars.Count);
        UGC2.Instance.player_4 = avatars[index];
        UGC2.Instance.currTable = 2;
        SceneManager.LoadScene("begin");
    }
    /// <summary>
    /// Blue Room: fee 2500, currTable 3.
    /// </summary>
    public void BlueRoom()
    {
        UGC2.Instance.currentTable = "Blue Room";
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
                                  .SetEventCategory("GameStart")
                                  .SetEventAction("BlueRoom"));
        UGC2.Instance.bet = 2500;
        UGC2.Instance.coin -= 2500;
        List<Sprite> avatars = new List<Sprite>();
        for (int a = 0; a < UGC2.Instance.otherAvatars.Count; a++)
        {
            avatars.Add(UGC2.Instance.otherAvatars[a]);
        }
        avatars.RemoveAt(UGC2.Instance.selectedProfile - 1);
        int index = Random.Range(0, avatars.Count);
        UGC2.Instance.player_1 = avatars[index];
        avatars.RemoveAt(index);
        index = Random.Range(0, avatars.Count);
        UGC2.Instance.player_2 = avatars[index];
        avatars.RemoveAt(index);
        index = Random.Range(0, avatars.Count);
        UGC2.Instance.player_4 = avatars[index];
        UGC2.Instance.currTable = 3;
        SceneManager.LoadScene("begin");
    }
    /// <summary>
    /// Turquoise Room: fee 5000, currTable 4.
    /// </summary>
    public void TurquoiseRoom()
    {
        UGC2.Instance.currentTable = "Turquoise Room";
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
                                  .SetEventCategory("GameStart")
                                  .SetEventAction("TurquoiseRoom"));
        UGC2.Instance.bet = 5000;
        UGC2.Instance.coin -= 5000;
        List<Sprite> avatars = new List<Sprite>();
        for (int a = 0; a < UGC2.Instance.otherAvatars.Count; a++)
        {
            avatars.Add(UGC2.Instance.otherAvatars[a]);
        }
        avatars.RemoveAt(UGC2.Instance.selectedProfile - 1);
        int index = Random.Range(0, avatars.Count);
        UGC2.Instance.player_1 = avatars[index];
        avatars.RemoveAt(index);
        index = Random.Range(0, avatars.Count);
        UGC2.Instance.player_2 = avatars[index];
        avatars.RemoveAt(index);
        index = Random.Range(0, avatars.Count);
        UGC2.Instance.player_4 = avatars[index];
        UGC2.Instance.currTable = 4;
        SceneManager.LoadScene("begin");
    }
    /// <summary>
    /// Quits to the main menu after the same round reset as StartNewGame, without hiding the
    /// game-over marks or picking new avatars.
    /// </summary>
    public void LeaveGame()
    {
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
                                  .SetEventCategory("GameEnd")
                                  .SetEventAction("Quit"));

        UGC2.Instance.chooseTrump = false;
        UGC2.Instance.kittyPop = false;
        UGC2.Instance.discard = false;
        UGC2.Instance.isNoTrump = false;
        UGC2.Instance.kartAt = false;
        UGC2.Instance.lastBidNum = 0;
        UGC2.Instance.play = false;
        UGC2.Instance.lastBidDir = "Start";
        UGC2.Instance.lastBidTurn = 0;
        UGC2.Instance.gameStart = false;
        UGC2.Instance.layer = 39;
        UGC2.Instance.layerOut = 3;
        UGC2.Instance.upCount = 0;
        UGC2.Instance.bid = new List<UGC2.tuple>();

        UGC2.Instance.ThrowCards = new List<UGC2.throwCard>();

        UGC2.Instance.trump = string.Empty;
        UGC2.Instance.gameDir = string.Empty;
        UGC2.Instance.gameBidNum = 0;
        UGC2.Instance.biddingTeam = string.Empty;
        UGC2.Instance.blueScore = 0;
        UGC2.Instance.redScore = 0;
        UGC2.Instance.firstThrowCard = null;

        while (UGC2.Instance.thrownCards.Count > 0)
        {
            UGC2.Instance.thrownCards.RemoveAt(0);
        }

        for (int a = 0; a < 6; a++)
        {
            UGC2.Instance.discardPos[a].card = null;
            UGC2.Instance.discardPos[a].isEmpty = true;
        }

        while (UGC2.Instance.player3.Count > 0)
        {
            UGC2.Instance.player3.RemoveAt(0);
        }
        while (UGC2.Instance.player1.Count > 0)
        {
            UGC2.Instance.player1.RemoveAt(0);
        }
        while (UGC2.Instance.player2.Count > 0)
        {
            UGC2.Instance.player2.RemoveAt(0);
        }
        while (UGC2.Instance.player4.Count > 0)
        {
            UGC2.Instance.player4.RemoveAt(0);
        }
        while (UGC2.Instance.kitty.Count > 0)
        {
            UGC2.Instance.kitty.RemoveAt(0);
        }
        while (UGC2.Instance.bid.Count > 0)
        {
            UGC2.Instance.bid.RemoveAt(0);
        }

        if (UGC2.Instance.fastMode)
        {
            Time.timeScale = 1.5f;
        }
        else
        {
            Time.timeScale = 1.0f;
        }

        // If ads are allowed and an interstitial is ready, it is shown and the next one is
        // requested. Otherwise a load is requested and the ad is shown only if it reports ready at
        // once. With noAds set, no ad is shown, but a load is still requested.
        if (false == UGC2.Instance.noAds && AMR.AMRSDK.isInterstitialReady())
        {
            AdManager.instance.ShowInterstitial();
            AMR.AMRSDK.loadInterstitial();
        }
        else
        {
            AMR.AMRSDK.loadInterstitial();

            if ( false == UGC2.Instance.noAds && AMR.AMRSDK.isInterstitialReady() ) {
                AdManager.instance.ShowInterstitial();
            }
        }
        SceneManager.LoadScene("Main menu");
    }

    /// <summary>
    /// Runs the same reset and ad step as LeaveGame, but also zeroes turnVar and hides the two
    /// game-over marks as StartNewGame does. Apart from these, only the logged action differs.
    /// </summary>
    public void returnMenu()
    {
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
                                  .SetEventCategory("GameEnd")
                                  .SetEventAction("Leave Game"));
        UGC2.Instance.turnVar = 0;
        UGC2.Instance.chooseTrump = false;
        UGC2.Instance.kittyPop = false;
        UGC2.Instance.discard = false;
        UGC2.Instance.isNoTrump = false;
        UGC2.Instance.kartAt = false;
        UGC2.Instance.lastBidNum = 0;
        UGC2.Instance.lastBidTurn = 0;
        UGC2.Instance.play = false;
        UGC2.Instance.lastBidDir = "Start";
        UGC2.Instance.gameStart = false;
        UGC2.Instance.layer = 39;
        UGC2.Instance.layerOut = 3;
        UGC2.Instance.upCount = 0;
        UGC2.Instance.bid = new List<UGC2.tuple>();
        UGC2.Instance.ThrowCards = new List<UGC2.throwCard>();
        UGC2.Instance.trump = string.Empty;
        UGC2.Instance.gameDir = string.Empty;
        UGC2.Instance.gameBidNum = 0;
        UGC2.Instance.biddingTeam = string.Empty;
        UGC2.Instance.blueScore = 0;
        UGC2.Instance.redScore = 0;
        UGC2.Instance.firstThrowCard = null;
        gameOver.transform.GetChild(1).GetChild(3).GetChild(1).gameObject.SetActive(false);
        gameOver.transform.GetChild(1).GetChild(6).GetChild(1).gameObject.SetActive(false);

        while (UGC2.Instance.thrownCards.Count > 0)
        {
            UGC2.Instance.thrownCards.RemoveAt(0);
        }

        for (int a = 0; a < 6; a++)
        {
            UGC2.Instance.discardPos[a].card = null;
            UGC2.Instance.discardPos[a].isEmpty = true;
        }

        while (UGC2.Instance.player3.Count > 0)
        {
            UGC2.Instance.player3.RemoveAt(0);
        }
        while (UGC2.Instance.player1.Count > 0)
        {
            UGC2.Instance.player1.RemoveAt(0);
        }
        while (UGC2.Instance.player2.Count > 0)
        {
            UGC2.Instance.player2.RemoveAt(0);
        }
        while (UGC2.Instance.player4.Count > 0)
        {
            UGC2.Instance.player4.RemoveAt(0);
        }
        while (UGC2.Instance.kitty.Count > 0)
        {
            UGC2.Instance.kitty.RemoveAt(0);
        }
        while (UGC2.Instance.bid.Count > 0)
        {
            UGC2.Instance.bid.RemoveAt(0);
        }
        if (UGC2.Instance.fastMode)
        {
            Time.timeScale = 1.5f;
        }
        else
        {
            Time.timeScale = 1.0f;
        }

        if (false == UGC2.Instance.noAds && AMR.AMRSDK.isInterstitialReady())
        {
            AdManager.instance.ShowInterstitial();
            AMR.AMRSDK.loadInterstitial();
        }
        else
        {
            AMR.AMRSDK.loadInterstitial();

            if ( false == UGC2.Instance.noAds && AMR.AMRSDK.isInterstitialReady() ) {
                AdManager.instance.ShowInterstitial();
            }
        }
        SceneManager.LoadScene("Main menu");
    }

    [System.Serializable]
    public class CardClass
    {
        int CardNum;
        string CardType;
    }

    /// <summary>
    /// Plays "lose coin" on areyousure to open the confirmation; youSureClose plays its closing
    /// state.
    /// </summary>
    public void youSure()
    {
        areyousure.GetComponent<Animator>().Play("lose coin");
    }

    public void youSureClose()
    {
        areyousure.GetComponent<Animator>().Play("lose coin close");
    }

}
