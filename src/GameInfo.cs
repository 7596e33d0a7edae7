/*
 * Holds one game's state as plain public fields: counters, flags, text values and lists of card
 * suits and numbers, with no logic beyond construction. The constructor gives every list an empty
 * instance, so a fresh object allows Count and Add without null checks, while numbers start at 0,
 * flags at false and strings at null.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Marking the class serializable lets Unity store its public fields, including the
/// List&lt;string&gt; and List&lt;int&gt; ones, so renaming or retyping a field changes what stored
/// data maps onto.
/// </summary>
[System.Serializable]
public class GameInfo
{
    public int player1_books, player2_books, player3_books, player4_books, red_team, blue_team,dealer, ugcTurnVar, turnVar, turn, elAlirValue, elAlirPlayer, layer, layerOut, lastBidNum, gameBidNum, timeLeft, gameWon,gameLost, lastBidTurn;
    public double bet;
    public bool pauseMenuOpen, DealTouch, Flag, Pop, BidFlag, RankRule, Trump,GaveNum, GaveDir, GameStart, ChooseTrump, Play, KartAt, isNoTrump, Discard, KittyPop, Rewarded, WatchAndEarn, Daily_Reward, ShowRateUs, LastGameWon,exitInBidding,exitInDiscard,exitInGame,canContinue;
    /// <summary>
    /// These stay null until assigned, because the constructor sets only the lists, so check them
    /// with string.IsNullOrEmpty before use.
    /// </summary>
    public string direction, elAlirSuit, elAlirTeam, ugcTrump, gameDir, lastBidDir, biddingTeam, trumpOrNoTrump, currentTable;
    /// <summary>
    /// Nothing here ties a string list to the int list of matching name, so their lengths stay
    /// equal only if callers add to both.
    /// </summary>
    public List<string> suit1,suit2,suit3,suit4,atilmis_suit, yerdekiler_suit, yerdekiler_team ,bid_koz, bid_team,bid_dir,kitty_suit,thrownCardsPlayer1suit,thrownCardsPlayer2suit,thrownCardsPlayer3suit,thrownCardsPlayer4suit;
    public List<int> value1,value2,value3,value4,atilmis_value,yerdekiler_value,yerdekiler_player,bid_num,bid_turn,kitty_num,thrownCardsPlayer1val, thrownCardsPlayer2val, thrownCardsPlayer3val, thrownCardsPlayer4val;

    public GameInfo()
    {
        suit1 = new List<string>();
        suit2 = new List<string>();
        suit3 = new List<string>();
        suit4 = new List<string>();
        atilmis_suit = new List<string>();
        yerdekiler_suit = new List<string>();
        yerdekiler_team = new List<string>();
        bid_dir = new List<string>();
        bid_koz = new List<string>();
        bid_team = new List<string>();
        kitty_suit = new List<string>();
        thrownCardsPlayer1suit = new List<string>();
        thrownCardsPlayer2suit = new List<string>();
        thrownCardsPlayer3suit = new List<string>();
        thrownCardsPlayer4suit = new List<string>();
        yerdekiler_player = new List<int>();
        yerdekiler_value = new List<int>();
        value1 = new List<int>();
        value2 = new List<int>();
        value3 = new List<int>();
        value4 = new List<int>();
        atilmis_value = new List<int>();
        yerdekiler_player = new List<int>();
        yerdekiler_value = new List<int>();
        bid_num = new List<int>();
        bid_turn = new List<int>();
        kitty_num = new List<int>();
        thrownCardsPlayer1val = new List<int>();
        thrownCardsPlayer2val = new List<int>();
        thrownCardsPlayer3val = new List<int>();
        thrownCardsPlayer4val = new List<int>();
    }
}
