/*
 * Bots bid and tricks are resolved for a four-seat card game with trump suits, jokers and an
 * Uptown or Downtown direction. BidVer scores ten trump-and-direction choices with KacAlirKozlu,
 * kozKacAlir and KacAlirKozsuz, and enCokAlanKombinasyonuBul picks the best. BidRandomly and
 * BidByComparing bid from the longest suit that findMaxNumCards finds. All bidders read and update
 * the shared lastBidNum, lastBidDir and lastBidTurn on UGC2.Instance and append to its bid list,
 * which ChooseTrump reads back at bid[0]. During play ElAlir tracks the trick leader after each
 * throw, and DecideTurnWinner reduces ThrowCards to one card and credits that player.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI.Extensions;
using DG.Tweening;
using System.Linq;
using UnityEngine.UI;

public partial class GameController : MonoBehaviour
{
    /// <summary>
    /// Returns the hand index of one trump or joker chosen by direction: the lowest value for
    /// Uptown, the highest value2 for Downtown.
    /// </summary>
    int findSmallestTrump(List<GameObject> player)
    {
        List<GameObject> candidates = new List<GameObject>();

        // Jokers join the candidates alongside the trump suit, so a joker can be the card picked.
        for (int i = 0; i < player.Count; i++)
        {
            if (player[i].GetComponent<CardTouch>().suit == UGC2.Instance.trump ||
                player[i].GetComponent<CardTouch>().suit == "joker")
            {
                candidates.Add(player[i]);
            }
        }



        // Knocks out one of the first two candidates per pass until one is left, so the survivor
        // is the extreme of the whole list.
        while (candidates.Count > 1)
        {
            if (UGC2.Instance.gameDir == "Uptown")
            {
                // Uptown keeps the smaller value, and on a tie keeps the earlier card. With values
                // 9 and 4, the 9 at index 0 is removed.
                if (candidates[0].GetComponent<CardTouch>().value > candidates[1].GetComponent<CardTouch>().value)
                {
                    candidates.RemoveAt(0);
                }
                else
                {
                    candidates.RemoveAt(1);
                }
            }
            else if (UGC2.Instance.gameDir == "Downtown")
            {
                // Downtown keeps the larger value2, and on a tie keeps the later card.
                if (candidates[0].GetComponent<CardTouch>().value2 > candidates[1].GetComponent<CardTouch>().value2)
                {
                    candidates.RemoveAt(1);
                }
                else
                {
                    candidates.RemoveAt(0);
                }
            }
        }



        // The survivor is mapped back to a hand position by matching suit and value, so the first
        // card equal to it in the hand is returned.
        for (int i = 0; i < player.Count; i++)
        {
            if (player[i].GetComponent<CardTouch>().suit == candidates[0].GetComponent<CardTouch>().suit &&
                player[i].GetComponent<CardTouch>().value == candidates[0].GetComponent<CardTouch>().value)
            {
                return i;
            }
        }


        // Reached only if no card in the hand matches the survivor.
        return 0;
    }

    /// <summary>
    /// Bids a random level bounded by the longest suit and a random direction from the first two
    /// entries of bidDir, then records it as the latest bid.
    /// </summary>
    void BidRandomly(List<GameObject> player, int turn, string team)
    {
        UGC2.tuple newBid = new UGC2.tuple();
        int roll;
        // Random.Range on ints excludes its upper bound. A longest suit of 5 gives a level from 3
        // to 4, and a suit of 7 or more gives 3 to 6.
        if (findMaxNumCards(player) < 7)
        {
            roll = UnityEngine.Random.Range(3, findMaxNumCards(player));
        }
        else
        {
            roll = UnityEngine.Random.Range(3, 7);
        }

        newBid.num = roll;

        // Range(0, 2) yields only 0 or 1, so this bidder never picks bidDir[2].
        roll = UnityEngine.Random.Range(0, 2);

        newBid.dir = UGC2.Instance.bidDir[roll];




        newBid.turn = turn;
        newBid.team = team;


        // Each bid here overwrites the last bid, even when its level is lower than the previous
        // one.
        UGC2.Instance.lastBidNum = newBid.num;
        UGC2.Instance.lastBidDir = newBid.dir;
        UGC2.Instance.bid.Add(newBid);
    }

    /// <summary>
    /// Bids no higher than the longest suit, topped at 7, and stays at or above the last bid level;
    /// otherwise it passes.
    /// </summary>
    void BidByComparing(List<GameObject> player, int turn, string team)
    {
        UGC2.tuple newBid = new UGC2.tuple();
        int roll;
        int max = findMaxNumCards(player);

        // Nothing outbids 7 No Trump, so it is passed whatever the longest suit.
        if (UGC2.Instance.lastBidNum > max || (UGC2.Instance.lastBidNum == 7 && UGC2.Instance.lastBidDir == "No Trump"))
        {
            newBid.num = 0;
            newBid.team = team;
            newBid.turn = turn;
            newBid.dir = "Pass";
        }
        else if (UGC2.Instance.lastBidNum == max)
        {
            // When the last level already equals the longest suit, the only raise is to repeat
            // that level as No Trump, unless No Trump is already standing.
            if (UGC2.Instance.lastBidDir == "No Trump")
            {
                newBid.num = 0;
                newBid.team = team;
                newBid.turn = turn;
                newBid.dir = "Pass";
            }
            else
            {
                newBid.num = max;
                newBid.team = team;
                newBid.turn = turn;
                newBid.dir = "No Trump";
            }
        }
        else
        {
            // A No Trump last bid needs a strictly higher level, while any other direction can be
            // matched at the same level. With a last bid of 4 Uptown and a longest suit of 6, the
            // level is drawn from 4 to 6.
            if (max <= 7)
            {
                if (UGC2.Instance.lastBidDir == "No Trump")
                {
                    roll = UnityEngine.Random.Range(UGC2.Instance.lastBidNum + 1, max + 1);
                }
                else
                {
                    roll = UnityEngine.Random.Range(UGC2.Instance.lastBidNum, max + 1);
                }
            }
            else
            {
                if (UGC2.Instance.lastBidDir == "No Trump")
                {
                    roll = UnityEngine.Random.Range(UGC2.Instance.lastBidNum + 1, 8);
                }
                else
                {
                    roll = UnityEngine.Random.Range(UGC2.Instance.lastBidNum, 8);
                }
            }

            newBid.num = roll;

            // A bid that repeats the last level over a non-No-Trump bid is forced to bidDir[2].
            // Any higher level draws a direction from all three entries.
            if (newBid.num == UGC2.Instance.lastBidNum && UGC2.Instance.lastBidDir != "No Trump")
            {
                roll = 2;
            }
            else
            {
                roll = UnityEngine.Random.Range(0, 3);
            }


            newBid.dir = UGC2.Instance.bidDir[roll];
            newBid.team = team;
            newBid.turn = turn;
        }

        // Passes leave the last bid untouched, so later bidders compare against the last real bid.
        if (newBid.dir != "Pass")
        {
            UGC2.Instance.lastBidDir = newBid.dir;
        }

        if (newBid.num != 0)
        {
            UGC2.Instance.lastBidNum = newBid.num;
        }


        UGC2.Instance.bid.Add(newBid);
    }

    /// <summary>
    /// Estimates tricks for every trump suit and direction plus No Trump, then opens, passes or
    /// raises based on the best estimate and the current bid.
    /// </summary>
    public void BidVer(List<GameObject> player, int turn, string team)
    {
        UGC2.tuple newBid = new UGC2.tuple();
        // The ten results are kept in class fields as well as in combi, so other code can read the
        // latest estimates.
        maca_down = KacAlirKozlu("maca", "Downtown", player);
        maca_up = KacAlirKozlu("maca", "Uptown", player);
        sinek_down = KacAlirKozlu("sinek", "Downtown", player);
        sinek_up = KacAlirKozlu("sinek", "Uptown", player);
        karo_down = KacAlirKozlu("karo", "Downtown", player);
        karo_up = KacAlirKozlu("karo", "Uptown", player);
        kupa_down = KacAlirKozlu("kupa", "Downtown", player);
        kupa_up = KacAlirKozlu("kupa", "Uptown", player);
        nt_down = KacAlirKozsuz("Downtown", player);
        nt_up = KacAlirKozsuz("Uptown", player);

        // The order fixes the index meaning: 0–7 are maca, sinek, karo, kupa in down/up pairs
        // (even is Downtown, odd is Uptown), 8 is No Trump Downtown and 9 is No Trump Uptown.
        List<int> combi = new List<int>();

        combi.Add(maca_down);
        combi.Add(maca_up);
        combi.Add(sinek_down);
        combi.Add(sinek_up);
        combi.Add(karo_down);
        combi.Add(karo_up);
        combi.Add(kupa_down);
        combi.Add(kupa_up);
        combi.Add(nt_down);
        combi.Add(nt_up);


        // Ties go to the later index, so No Trump Uptown wins any tie with the top score.
        int finalComb = enCokAlanKombinasyonuBul(combi);





        newBid.team = team;
        newBid.turn = turn;

        // The dealer must open at 3 when no level has been bid yet. The best combination picks the
        // direction and koz even if its estimate is low.
        if (turn == dealer && UGC2.Instance.lastBidNum == 0)
        {
            newBid.num = 3;
            if (finalComb == 0 || finalComb == 2 || finalComb == 4 || finalComb == 6)
            {
                newBid.dir = "Downtown";
            }
            else if(finalComb == 1 || finalComb == 3 || finalComb == 5 || finalComb == 7)
            {
                newBid.dir = "Uptown";
            }
            else
            {
                newBid.dir = "No Trump";
            }



            // koz holds the trump suit for suit bids, or a lowercase "downtown" or "uptown" for
            // the No Trump choices.
            if (finalComb == 0 || finalComb == 1)
            {
                newBid.koz = "maca";
            }
            else if (finalComb == 2 || finalComb == 3)
            {
                newBid.koz = "sinek";
            }
            else if (finalComb == 4 || finalComb == 5)
            {
                newBid.koz = "karo";
            }
            else if (finalComb == 6 || finalComb == 7)
            {
                newBid.koz = "kupa";
            }
            else if(finalComb == 8)
            {
                newBid.koz = "downtown";
            }
            else
            {
                newBid.koz = "uptown";
            }
        }
        else if (turn == 1 && UGC2.Instance.lastBidTurn ==3 ||
                (turn == 2 && UGC2.Instance.lastBidTurn == 4) ||
                (turn == 3 && UGC2.Instance.lastBidTurn == 1) ||
                (turn == 4 && UGC2.Instance.lastBidTurn == 2) 
                )
        {
            // This seat passes when its partner (1 with 3, 2 with 4) made the last non-pass bid.
            // That relies on lastBidTurn, which only this method sets.
            newBid.num = 0;
            newBid.dir = "Pass";
        }
        else if(((combi[finalComb])+2) >= 9 && ((combi[finalComb]) + 2) <= 13)
        {
            // An estimate of 7 to 11 maps to a level of estimate minus 4, and a raise is made only
            // at levels 3 to 5. An estimate of 8 gives level 4, which is bid over a standing 3. An
            // estimate of 10 gives level 6, which only reaches the equal-level branch.
            if (((combi[finalComb]) - 4) > UGC2.Instance.lastBidNum && ((combi[finalComb]) - 4) >= 3 && ((combi[finalComb]) - 4) <= 5)
            {
                newBid.num = ((combi[finalComb]) - 4);

                if (finalComb == 0 || finalComb == 2 || finalComb == 4 || finalComb == 6)
                {
                    newBid.dir = "Downtown";
                }
                else if (finalComb == 1 || finalComb == 3 || finalComb == 5 || finalComb == 7)
                {
                    newBid.dir = "Uptown";
                }
                else
                {
                    newBid.dir = "No Trump";
                }

                if (finalComb == 0 || finalComb == 1)
                {
                    newBid.koz = "maca";
                }
                else if (finalComb == 2 || finalComb == 3)
                {
                    newBid.koz = "sinek";
                }
                else if (finalComb == 4 || finalComb == 5)
                {
                    newBid.koz = "karo";
                }
                else if (finalComb == 6 || finalComb == 7)
                {
                    newBid.koz = "kupa";
                }
                else if (finalComb == 8)
                {
                    newBid.koz = "downtown";
                }
                else
                {
                    newBid.koz = "uptown";
                }
            }
            else if (((combi[finalComb]) - 4) == UGC2.Instance.lastBidNum)
            {
                // Matching the current level is allowed only by bidding No Trump over a suit bid,
                // so a best choice that is a suit passes here.
                if (UGC2.Instance.lastBidDir == "No Trump")
                {
                    newBid.num = 0;
                    newBid.dir = "Pass";
                }
                else
                {
                    if (finalComb == 8)
                    {
                        newBid.num = ((combi[finalComb]) - 4);

                        newBid.dir = "No Trump";
                        newBid.koz = "downtown";
                    }
                    else if (finalComb == 9)
                    {
                        newBid.num = ((combi[finalComb]) - 4);

                        newBid.dir = "No Trump";
                        newBid.koz = "uptown";
                    }
                    else
                    {
                        newBid.num = 0;
                        newBid.dir = "Pass";
                    }
                }
            }
            else
            {
                newBid.num = 0;
                newBid.dir = "Pass";
            }
        }
        else
        {
            newBid.num = 0;
            newBid.dir = "Pass";
        }

        // Only non-pass bids update the last direction and bidder, so the partner check looks at
        // the last real bid.
        if (newBid.dir != "Pass")
        {
            UGC2.Instance.lastBidDir = newBid.dir;
            UGC2.Instance.lastBidTurn = turn;
        }

        if (newBid.num != 0)
        {
            UGC2.Instance.lastBidNum = newBid.num;
        }


        UGC2.Instance.bid.Add(newBid);
    }

    /// <summary>
    /// Returns the index of the largest score, with ties going to the later index. An empty list
    /// returns 0.
    /// </summary>
    int enCokAlanKombinasyonuBul(List<int> comb)
    {
        int maxIndex = 0;

        for (int i = 1; i < comb.Count; i++)
        {
            if (comb[i] >= comb[maxIndex])
            {
                maxIndex = i;
            }
        }

        return maxIndex;
    }


    /// <summary>
    /// Mirrors each card's value in place as 15 minus value for 2 to 13; 14 and other values stay
    /// as they are. With 13 becoming 2 and 2 becoming 13, a second call restores the first state.
    /// It changes the CardTouch components themselves, so a copy of the list still changes the
    /// original hand's cards.
    /// </summary>
    public List<GameObject> UptownToDowntownConverter(List<GameObject> el)
    {
        for (int i = 0; i < el.Count; i++)
        {
            switch (el[i].GetComponent<CardTouch>().value)
            {
                case 13:
                    el[i].GetComponent<CardTouch>().value = 2; 
                    break;

                case 12:
                    el[i].GetComponent<CardTouch>().value = 3;
                    break;

                case 11:
                    el[i].GetComponent<CardTouch>().value = 4;
                    break;

                case 10:
                    el[i].GetComponent<CardTouch>().value = 5;
                    break;

                case 9:
                    el[i].GetComponent<CardTouch>().value = 6;
                    break;

                case 8:
                    el[i].GetComponent<CardTouch>().value = 7;
                    break;

                case 7:
                    el[i].GetComponent<CardTouch>().value = 8;
                    break;

                case 6:
                    el[i].GetComponent<CardTouch>().value = 9;
                    break;

                case 5:
                    el[i].GetComponent<CardTouch>().value = 10;
                    break;

                case 4:
                    el[i].GetComponent<CardTouch>().value = 11;
                    break;

                case 3:
                    el[i].GetComponent<CardTouch>().value = 12;
                    break;

                case 2:
                    el[i].GetComponent<CardTouch>().value = 13;
                    break;
            }
        }

        return el;
    }

    /// <summary>
    /// Counts every non-trump card whose value is 14, 13 or 12 as one trick, then adds kozKacAlir's
    /// trump and joker tricks for suit koz.
    /// </summary>
    public int KacAlirKozlu(string koz, string direction, List<GameObject> hand)
    {
        int toplam = 0;

        int topCount = 0;
        int nearTopCount = 0;

        topCount = 0;
        nearTopCount = 0;

        // This copy holds the same GameObjects, so the Downtown flip below still changes the
        // hand's cards and has to be undone.
        List<GameObject> handCopy = new List<GameObject>();

        for(int i = 0; i < hand.Count; i++)
        {
            handCopy.Add(hand[i]);
        }

        // Downtown flips values first, so low cards score as high ones. A 2 becomes 13 and counts
        // as a near-top trick.
        if(direction == "Downtown")
        {
            UptownToDowntownConverter(handCopy);
        }
        

        for (int i = 0; i < handCopy.Count; i++)
        {
            if (handCopy[i].GetComponent<CardTouch>().suit != koz)
            {
                if (handCopy[i].GetComponent<CardTouch>().value == 14)
                {
                    topCount++;
                }
                else if (handCopy[i].GetComponent<CardTouch>().value == 13 || handCopy[i].GetComponent<CardTouch>().value == 12)
                {
                    nearTopCount++;
                }
            }
        }

        toplam = toplam + topCount;
        toplam = toplam + nearTopCount;

        // kozKacAlir runs while the values are still flipped, so its 13 and 14 checks see the
        // Downtown ranking too.
        toplam = toplam + kozKacAlir(direction, koz, handCopy);

        // The second flip restores the cards' original values before returning. Without it, later
        // estimates and play would see mirrored values.
        if (direction == "Downtown")
        {
            UptownToDowntownConverter(handCopy);
        }

        return toplam;
    }

    /// <summary>
    /// Estimates trump tricks in three steps: high trumps, then trumps used to ruff short side
    /// suits, then one trick per joker.
    /// </summary>
    public int kozKacAlir(string direction, string koz, List<GameObject> hand)
    {
        int trumpTricks = 0;

        int macaAdet = 0;
        int sinekAdet = 0;
        int kupaAdet = 0;
        int karoAdet = 0;

        int toplamJoker = 0;

        List<GameObject> elTemp = new List<GameObject>();
        for (int i = 0; i < hand.Count; i++)
        {
            elTemp.Add(hand[i]);
        }

        List<GameObject> trumps = new List<GameObject>();
        List<int> kombinasyon = new List<int>();





        // Counts each suit and the jokers. Jokers are not trumps here and are only added at the
        // end.
        for (int i = 0; i < elTemp.Count; i++)
        {
            if (elTemp[i].GetComponent<CardTouch>().suit == "karo")
            {
                karoAdet++;
            }
            if (elTemp[i].GetComponent<CardTouch>().suit == "maca")
            {
                macaAdet++;
            }
            if (elTemp[i].GetComponent<CardTouch>().suit == "kupa")
            {
                kupaAdet++;
            }
            if (elTemp[i].GetComponent<CardTouch>().suit == "sinek")
            {
                sinekAdet++;
            }
            if (elTemp[i].GetComponent<CardTouch>().suit == "joker")
            {
                toplamJoker++;
            }
        }

        // Side-suit lengths are kept in the fixed order karo, maca, kupa, sinek with the trump
        // suit left out. The ruffing loop below reads only the first three.
        if (koz != "karo")
        {
            kombinasyon.Add(karoAdet);
        }
        if (koz != "maca")
        {
            kombinasyon.Add(macaAdet);
        }
        if (koz != "kupa")
        {
            kombinasyon.Add(kupaAdet);
        }
        if (koz != "sinek")
        {
            kombinasyon.Add(sinekAdet);
        }



        for (int i = 0; i < elTemp.Count; i++)
        {
            if (elTemp[i].GetComponent<CardTouch>().suit == koz)
            {
                trumps.Add(elTemp[i]);
            }
        }




        // All cards share the trump suit, so this leaves one group, and the net effect is to sort
        // trumps by ascending value.
        trumps =  trumps
            .GroupBy(card => card.GetComponent<CardTouch>().suit)
            .OrderBy(g => g.First().GetComponent<CardTouch>().suitInt)
            .SelectMany(g => g.OrderBy(c => c.GetComponent<CardTouch>().value))
            .ToList();

        // Looks at two trumps. A 13 or 14 on top counts as a trick and is removed; otherwise the
        // lowest trump is thrown away as a loser.
        for (int i = 0; i < 2; i++)
        {
            if (trumps.Count == 0)
            {
                // An early return still adds the jokers, as the end does.
                return trumpTricks + toplamJoker;
            }

            if (trumps[trumps.Count - 1].GetComponent<CardTouch>().value == 13 || trumps[trumps.Count - 1].GetComponent<CardTouch>().value == 14)
            {
                trumpTricks++;
                trumps.RemoveAt(trumps.Count - 1);
            }
            else
            {
                trumps.RemoveAt(0);
            }
        }

        // Each side suit with two or fewer cards lets up to 3 minus its length of the lowest
        // trumps count as ruffs. With trumps 5, 9, 13, 14 and side lengths 4, 1, 3, step one takes
        // 14 and 13, then the length-1 suit ruffs with 5 and 9, for 4 tricks plus jokers.
        for (int i = 0; i < 3; i++)
        {
            if (trumps.Count == 0)
            {
                return trumpTricks + toplamJoker;
            }

            if (kombinasyon[i] <= 2)
            {

                int toplamRemove = 3 - kombinasyon[i];

                while (trumps.Count != 0 && toplamRemove > 0)
                {
                    trumpTricks++;
                    trumps.RemoveAt(0);
                    toplamRemove--;
                }
            }
        }


        trumpTricks = trumpTricks + toplamJoker;


        return trumpTricks;
    }

    /// <summary>
    /// Like KacAlirKozlu without a trump suit: every card of value 14, 13 or 12 counts as one
    /// trick, after the same temporary Downtown flip.
    /// </summary>
    public int KacAlirKozsuz(string direction, List<GameObject> hand)
    {
        int toplam = 0;

        int topCount = 0;
        int nearTopCount = 0;

        topCount = 0;
        nearTopCount = 0;

        List<GameObject> handCopy = new List<GameObject>();

        for (int i = 0; i < hand.Count; i++)
        {
            handCopy.Add(hand[i]);
        }

        if (direction == "Downtown")
        {
            UptownToDowntownConverter(handCopy);
        }


        for (int i = 0; i < handCopy.Count; i++)
        {
            if (handCopy[i].GetComponent<CardTouch>().value == 14)
            {
                topCount++;
            }
            else if (handCopy[i].GetComponent<CardTouch>().value == 13 || handCopy[i].GetComponent<CardTouch>().value == 12)
            {
                nearTopCount++;
            }
        }

        toplam = toplam + topCount;
        toplam = toplam + nearTopCount;

        // Undoes the Downtown flip so the shared cards get back their original values.
        if (direction == "Downtown")
        {
            UptownToDowntownConverter(handCopy);
        }

        return toplam;
    }

    

    /// <summary>
    /// Sets the trump from the koz of the first entry in the bid list and shows that suit's icon on
    /// child 1 of the table.
    /// </summary>
    void ChooseTrump(List<GameObject> player)
    {
        UGC2.Instance.trump = UGC2.Instance.bid[0].koz;


        // Only the four suits change the icon. Other koz values leave child 1 as it was.
        if(UGC2.Instance.trump == "karo")
        {
            table.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = table.GetComponent<Table>().trumps[0];
            table.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if(UGC2.Instance.trump == "kupa")
        {
            table.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = table.GetComponent<Table>().trumps[1];
            table.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if(UGC2.Instance.trump == "maca")
        {
            table.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = table.GetComponent<Table>().trumps[2];
            table.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if(UGC2.Instance.trump == "sinek")
        {
            table.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = table.GetComponent<Table>().trumps[3];
            table.transform.GetChild(1).gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Returns the length of the longest suit. Groups are sorted by size, so the first card of the
    /// flattened list belongs to the biggest group, and counting its suit gives that length.
    /// </summary>
    int findMaxNumCards(List<GameObject> player)
    {
        List<GameObject> result = new List<GameObject>();

        // Jokers form their own "joker" group, so they can be counted as the longest suit. Ties
        // keep the group seen first in hand order, since OrderByDescending is stable.
        result = player
             .GroupBy(card => card.GetComponent<CardTouch>().suit)
                .OrderByDescending(g => g.Count())
                .SelectMany(g => g.OrderBy(c => c.GetComponent<CardTouch>().value))
                .ToList();


        int max = 0;

        // An empty hand skips this loop and returns 0 without touching result[0].
        for(int i = 0; i < result.Count; i++)
        {
            if (result[i].GetComponent<CardTouch>().suit == result[0].GetComponent<CardTouch>().suit)
            {
                max++;
            }
 
        }

        return max;
    }

    /// <summary>
    /// Keeps elAlir as the card leading the current trick. It compares only the newest card in
    /// ThrowCards against the leader, so it must run after each throw to stay correct.
    /// </summary>
    void ElAlir()
    {
        // The first card thrown always leads.
        if (UGC2.Instance.ThrowCards.Count == 1)
        {
            elAlir = UGC2.Instance.ThrowCards[0];
        }
        else if (UGC2.Instance.ThrowCards.Count > 1)
        {
            // In No Trump, a card of the leader's suit takes the lead with a higher value3
            // (Uptown) or lower value4 (Downtown). Any card takes over from a leading joker.
            if (UGC2.Instance.isNoTrump)
            {
                if (UGC2.Instance.gameDir == "Uptown")
                {
                    if (UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1].card.GetComponent<CardTouch>().suit == elAlir.card.GetComponent<CardTouch>().suit)
                    {
                        if (UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1].card.GetComponent<CardTouch>().value3 > elAlir.card.GetComponent<CardTouch>().value3)
                        {
                            elAlir = UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1];
                        }
                    }
                    else if (elAlir.card.GetComponent<CardTouch>().suit == "joker")
                    {
                        elAlir = UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1];
                    }
                }
                else if (UGC2.Instance.gameDir == "Downtown")
                {
                    if (UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1].card.GetComponent<CardTouch>().suit == elAlir.card.GetComponent<CardTouch>().suit)
                    {
                        if (UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1].card.GetComponent<CardTouch>().value4 < elAlir.card.GetComponent<CardTouch>().value4)
                        {
                            elAlir = UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1];
                        }
                    }
                    else if (elAlir.card.GetComponent<CardTouch>().suit == "joker")
                    {
                        elAlir = UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1];
                    }
                }
            }
            else
            {
                // With a trump, a card of the leader's suit takes the lead by value (Uptown) or
                // lower value2 (Downtown). A card of another suit takes it only if it is a joker,
                // or a trump beating a non-trump non-joker.
                if (UGC2.Instance.gameDir == "Uptown")
                {
                    if (UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1].card.GetComponent<CardTouch>().suit == elAlir.card.GetComponent<CardTouch>().suit)
                    {
                        if (UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1].card.GetComponent<CardTouch>().value > elAlir.card.GetComponent<CardTouch>().value)
                        {
                            elAlir = UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1];
                        }
                    }
                    else
                    {
                        if (UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1].card.GetComponent<CardTouch>().suit == "joker")
                        {
                            elAlir = UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1];
                        }
                        else if (UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1].card.GetComponent<CardTouch>().suit == UGC2.Instance.trump)
                        {
                            // A trump cannot take over from a joker or a trump of a different rank
                            // through this branch; same-suit trumps were handled above.
                            if(elAlir.card.GetComponent<CardTouch>().suit != UGC2.Instance.trump && elAlir.card.GetComponent<CardTouch>().suit != "joker")
                            {
                                elAlir = UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1];
                            }
                        }
                    }
                }
                else if (UGC2.Instance.gameDir == "Downtown")
                {
                    if (UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1].card.GetComponent<CardTouch>().suit == elAlir.card.GetComponent<CardTouch>().suit)
                    {
                        if (UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1].card.GetComponent<CardTouch>().value2 < elAlir.card.GetComponent<CardTouch>().value2)
                        {
                            elAlir = UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1];
                        }
                    }
                    else
                    {
                        if (UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1].card.GetComponent<CardTouch>().suit == "joker")
                        {
                            elAlir = UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1];
                        }
                        else if (UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1].card.GetComponent<CardTouch>().suit == UGC2.Instance.trump)
                        {
                            if (elAlir.card.GetComponent<CardTouch>().suit != UGC2.Instance.trump && elAlir.card.GetComponent<CardTouch>().suit != "joker")
                            {
                                elAlir = UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1];
                            }
                        }
                    }
                }
            }

        }
    }

    /// <summary>
    /// Whether card takes the lead of the trick from leader, by the rules of ElAlir.
    /// </summary>
    bool TakesLead(UGC2.throwCard card, UGC2.throwCard leader)
    {
        // These are ElAlir's rules in short form: any gameDir other than Uptown is ranked as
        // Downtown, through value4 in No Trump and value2 otherwise.
        CardTouch c = card.card.GetComponent<CardTouch>(), l = leader.card.GetComponent<CardTouch>();
        bool up = UGC2.Instance.gameDir == "Uptown";
        // In No Trump a card of another suit takes the lead only from a joker, and a second joker
        // ranks by value like a suit.
        if (UGC2.Instance.isNoTrump)
            return c.suit == l.suit ? (up ? c.value3 > l.value3 : c.value4 < l.value4) : l.suit == "joker";
        if (c.suit == l.suit)
            return up ? c.value > l.value : c.value2 < l.value2;
        // With a trump, a joker always takes the lead from a different suit, and a trump takes it
        // only from a non-trump non-joker.
        return c.suit == "joker" || (c.suit == UGC2.Instance.trump && l.suit != UGC2.Instance.trump && l.suit != "joker");
    }

    /// <summary>
    /// Coroutine that consumes ThrowCards: it reduces the trick to its winner one comparison per
    /// frame, then gives that player a book and the next lead. ThrowCards is left empty.
    /// </summary>
    IEnumerator DecideTurnWinner()
    {
        if (UGC2.Instance.gameDir == "Uptown")
        {
            // Index 0 holds the leader so far and index 1 the next card played. For [A, B, C, D],
            // B is tested against A, the loser is dropped, then C against the survivor, and so on.
            while (UGC2.Instance.ThrowCards.Count > 1)
            {
                // The first card is kept unless the second takes the lead from it by ElAlir's
                // rules, so suit and trump count as in play. Downtown does the same.
                if (!TakesLead(UGC2.Instance.ThrowCards[1], UGC2.Instance.ThrowCards[0]))
                {
                    UGC2.Instance.ThrowCards.RemoveAt(1);
                }
                else
                {
                    UGC2.Instance.ThrowCards.RemoveAt(0);
                }


                yield return null;
            }

            // Seats 1–4 map to players[0]–players[3], each with its own Player component. The
            // winner's seat becomes both the shared turn and turnVar, so that player leads next.
            switch (UGC2.Instance.ThrowCards[0].player)
            {
                case 1:
                    players[0].GetComponent<Player1>().books += 1;
                    UGC2.Instance.turn = 1;
                    turnVar = 1;
                    break;

                case 2:
                    players[1].GetComponent<Player2>().books += 1;
                    UGC2.Instance.turn = 2;
                    turnVar = 2;
                    break;

                case 3:
                    players[2].GetComponent<Player3>().books += 1;
                    UGC2.Instance.turn = 3;
                    turnVar = 3;
                    break;

                case 4:
                    players[3].GetComponent<Player4>().books += 1;
                    UGC2.Instance.turn = 4;
                    turnVar = 4;
                    break;
            }

            // Removes the winning card so ThrowCards starts the next trick empty.
            UGC2.Instance.ThrowCards.RemoveAt(0);


            yield return 0;
        }

        else if (UGC2.Instance.gameDir == "Downtown")
        {
            // Same as the Uptown branch, since TakesLead reads gameDir itself. A gameDir that is
            // neither Uptown nor Downtown runs neither branch and leaves ThrowCards as is.
            while (UGC2.Instance.ThrowCards.Count > 1)
            {
                if (!TakesLead(UGC2.Instance.ThrowCards[1], UGC2.Instance.ThrowCards[0]))
                {
                    UGC2.Instance.ThrowCards.RemoveAt(1);
                }
                else
                {
                    UGC2.Instance.ThrowCards.RemoveAt(0);
                }


                yield return null;
            }

            switch (UGC2.Instance.ThrowCards[0].player)
            {
                case 1:
                    players[0].GetComponent<Player1>().books += 1;
                    UGC2.Instance.turn = 1;
                    turnVar = 1;
                    break;

                case 2:
                    players[1].GetComponent<Player2>().books += 1;
                    UGC2.Instance.turn = 2;
                    turnVar = 2;
                    break;

                case 3:
                    players[2].GetComponent<Player3>().books += 1;
                    UGC2.Instance.turn = 3;
                    turnVar = 3;
                    break;

                case 4:
                    players[3].GetComponent<Player4>().books += 1;
                    UGC2.Instance.turn = 4;
                    turnVar = 4;
                    break;
            }

            UGC2.Instance.ThrowCards.RemoveAt(0);


            yield return 0;
        }
    }


    /// <summary>
    /// Copies the first 54 entries of the chosen deck into mainDeck. Both arrays need at least 54
    /// slots or the copy throws.
    /// </summary>
    void Deck()
    {
        switch (UGC2.Instance.selectedDeck)
        {
            case 1:
                {
                    for (int i = 0; i < 54; i++)
                    {
                        mainDeck[i] = Deck1[i];
                    }
                    break;
                }
            case 2:
                {
                    for (int i = 0; i < 54; i++)
                    {
                        mainDeck[i] = Deck2[i];
                    }
                    break;
                }
            case 3:
                {
                    for (int i = 0; i < 54; i++)
                    {
                        mainDeck[i] = Deck3[i];
                    }
                    break;
                }
            case 4:
                {
                    for (int i = 0; i < 54; i++)
                    {
                        mainDeck[i] = Deck4[i];
                    }
                    break;
                }
            // A selectedDeck outside 1–4 leaves mainDeck unchanged.
            default:
                break;
        }
    }
}
