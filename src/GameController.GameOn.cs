/*
 * Runs one hand of a four-seat card game as a single coroutine loop over the shared UGC2.Instance
 * state. Each pass of the loop first plays the seats still due in the current round, in turn
 * order. Once four bids exist and trump is not yet chosen, it settles the winning bid and re-sorts
 * every hand. Once four cards are on the table, it sweeps them toward the trick winner's seat and
 * credits that seat a book. When seat 1's hand is empty the hand is scored for the bidding team,
 * and the coroutine ends with either a game-over panel, when a team reaches 7 or -7, or a
 * hand-over panel followed by LoadScene. turnVar holds the seat whose rotation is followed and
 * UGC2.Instance.turn the seat about to act; both are reset by the bidding and trick branches, so
 * later passes resume from the right seat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public partial class GameController : MonoBehaviour
{
    /// <summary>
    /// Started as a coroutine; it awaits each PlayerN coroutine through StartCoroutine and leaves
    /// its loop only through the break statements in the scoring branches, so one running instance
    /// drives a whole hand. inGame is raised on entry, and only the game-over branches below lower
    /// it again.
    /// </summary>
    IEnumerator GameOn() {
        UGC2.Instance.inGame = true;
        // The loop has no exit test of its own. The three if blocks below are checked in order on
        // every pass, so one pass can play turns, then resolve bidding or close a trick, as soon
        // as each condition becomes true.
        while (true) {
            // Turns are played only while fewer than four cards are thrown and the bid list is not
            // at exactly four entries. A count of four hands control to the bid-resolution block
            // instead. After resolution the list is trimmed to one entry, so trick play continues
            // through this block.
            if(UGC2.Instance.ThrowCards.Count < 4 && UGC2.Instance.bid.Count != 4) {
                // turnVar selects a fixed cyclic rotation of the four seats starting at that seat.
                // Each if block runs only when turn already equals its seat, so a round resumed
                // mid-way plays only the remaining seats. For example, turnVar 1 with turn 3 skips
                // seats 1 and 2 and plays only seats 3 and 4. The last seat of each rotation does
                // not advance turn.
                switch(turnVar) {
                    case 1:
                        // Each PlayerN coroutine is awaited to completion before turn moves on, so
                        // a seat's move is finished before the next seat starts.
                        if(UGC2.Instance.turn == 1) {
                            yield return StartCoroutine(Player1());
                            UGC2.Instance.turn = 2;
                        }
                        if(UGC2.Instance.turn == 2) {
                            yield return StartCoroutine(Player2());
                            UGC2.Instance.turn = 3;
                        }
                        if(UGC2.Instance.turn == 3) {
                            yield return StartCoroutine(Player3());
                            // kartAt is cleared after every Player3 call, in all four rotations,
                            // before the next seat acts.
                            UGC2.Instance.kartAt = false;
                            UGC2.Instance.turn = 4;
                        }
                        if(UGC2.Instance.turn == 4) {
                            yield return StartCoroutine(Player4());
                        }
                    // In rotation 1, turn is left at 4 after Player4. It is set again only when a
                    // trick closes or bidding resolves.
                    break;
                    // Rotation from seat 2 wraps from seat 4 back to seat 1 and ends on seat 1,
                    // leaving turn at 1.
                    case 2:
                        if(UGC2.Instance.turn == 2) {
                            yield return StartCoroutine(Player2());
                            UGC2.Instance.turn = 3;
                        }
                        if(UGC2.Instance.turn == 3) {
                            yield return StartCoroutine(Player3());
                            UGC2.Instance.kartAt = false;
                            UGC2.Instance.turn = 4;
                        }
                        if(UGC2.Instance.turn == 4) {
                            yield return StartCoroutine(Player4());
                            UGC2.Instance.turn = 1;
                        }
                        if(UGC2.Instance.turn == 1) {
                            yield return StartCoroutine(Player1());
                        }
                    break;
                    // Rotation from seat 3 runs 3, 4, 1, 2 and ends with turn left at 2.
                    case 3:
                        if(UGC2.Instance.turn == 3) {
                            yield return StartCoroutine(Player3());
                            UGC2.Instance.kartAt = false;
                            UGC2.Instance.turn = 4;
                        }
                        if(UGC2.Instance.turn == 4) {
                            yield return StartCoroutine(Player4());
                            UGC2.Instance.turn = 1;
                        }
                        if(UGC2.Instance.turn == 1) {
                            yield return StartCoroutine(Player1());
                            UGC2.Instance.turn = 2;
                        }
                        if(UGC2.Instance.turn == 2) {
                            yield return StartCoroutine(Player2());
                        }
                    break;
                    // Rotation from seat 4 ends on seat 3. That block clears kartAt but assigns no
                    // new turn, so turn stays 3.
                    case 4:
                        if(UGC2.Instance.turn == 4) {
                            yield return StartCoroutine(Player4());
                            UGC2.Instance.turn = 1;
                        }
                        if(UGC2.Instance.turn == 1) {
                            yield return StartCoroutine(Player1());
                            UGC2.Instance.turn = 2;
                        }
                        if(UGC2.Instance.turn == 2) {
                            yield return StartCoroutine(Player2());
                            UGC2.Instance.turn = 3;
                        }
                        if(UGC2.Instance.turn == 3) {
                            yield return StartCoroutine(Player3());
                            UGC2.Instance.kartAt = false;
                        }
                    break;
                }
            }
            // Runs once per hand. chooseTrump is raised inside the block and the bid list is
            // trimmed to a single entry, so neither part of this condition holds on later passes.
            if(UGC2.Instance.bid.Count == 4 && !UGC2.Instance.chooseTrump) {
                // After bidding, exitInDiscard is the only one of the three flags left raised. All
                // three are lowered again when the hand is scored.
                exitInBidding = false;
                exitInDiscard = true;
                exitInGame = false;
                // A 1s pause comes before closing the bidding animators of seats 1, 2 and 4. No
                // close animation is played for seat 3 here. A further 0.1s pause separates those
                // calls from DecideBidder.
                yield return new WaitForSeconds(1f);
                player1.GetComponent<Animator>().Play("player1 bidding close");
                player2.GetComponent<Animator>().Play("player2 bidding close");
                player4.GetComponent<Animator>().Play("player4 bidding close");
                yield return new WaitForSeconds(.1f);
                // The winning bid seeds both turnVar and turn with the winning seat, so the next
                // pass of the turn block follows that seat's rotation. Its dir, num and team
                // become the hand's direction, contract and bidding team, which the sorts and the
                // scoring below read.
                UGC2.tuple winningBid = DecideBidder();
                turnVar = winningBid.turn;
                UGC2.Instance.turn = winningBid.turn;
                UGC2.Instance.gameDir = winningBid.dir;
                UGC2.Instance.gameBidNum = winningBid.num;
                UGC2.Instance.biddingTeam = winningBid.team;
                // This method only ever sets isNoTrump to true and never clears it. When it is
                // true, the scoring below doubles both the gain and the loss.
                if(winningBid.dir == "No Trump") {
                    UGC2.Instance.isNoTrump = true;
                }
                // Trims the bids down to one. A front entry is dropped when it belongs to another
                // seat or is a Pass; otherwise the entry behind it is dropped, so the winning
                // seat's non-Pass bid settles at index 0. Example: seats 1 to 4 bid Pass, Uptown,
                // Pass, Pass and seat 2 wins. Seat 1's entry is removed from the front, then seats
                // 3 and 4 are removed from index 1, leaving seat 2's Uptown.
                while(UGC2.Instance.bid.Count > 1) {
                    if(UGC2.Instance.bid[0].turn != winningBid.turn || UGC2.Instance.bid[0].dir == "Pass") {
                        UGC2.Instance.bid.RemoveAt(0);
                    }
                    else {
                        UGC2.Instance.bid.RemoveAt(1);
                    }
                }
                // chooseTrump is raised before sorting. This is what keeps the block from running
                // again while the trimmed list is examined on later passes.
                UGC2.Instance.chooseTrump = true;
                // All four hands are re-sorted by the chosen direction, with isNoTrump picking the
                // no-trump variant. When gameDir is the string "No Trump", neither "Uptown" nor
                // "Downtown" matches and no sort runs here.
                if(UGC2.Instance.gameDir == "Uptown") {
                    if(UGC2.Instance.isNoTrump) {
                        NoTrumpUpSort(1);
                        NoTrumpUpSort(2);
                        NoTrumpUpSort(3);
                        NoTrumpUpSort(4);
                    }
                    else {
                        UptownSort(1);
                        UptownSort(2);
                        UptownSort(3);
                        UptownSort(4);
                    }
                }
                else if(UGC2.Instance.gameDir == "Downtown") {
                    if(UGC2.Instance.isNoTrump) {
                        Debug.Log("notump down sot");
                        NoTrumpDownSort(1);
                        NoTrumpDownSort(2);
                        NoTrumpDownSort(3);
                        NoTrumpDownSort(4);
                    }
                    else {
                        DowntownSort(1);
                        DowntownSort(2);
                        DowntownSort(3);
                        DowntownSort(4);
                    }
                }
            }
            // Closes a trick once at least four cards are in ThrowCards. elAlir.player picks the
            // winning seat. The four cases differ only in the seat number, the sweep target and
            // whose books counter rises. Targets are (16, 339) for seat 1, (764, 102) for seat 2,
            // (25, -146) for seat 3 and (-774, 102) for seat 4.
            if(UGC2.Instance.ThrowCards.Count >= 4) {
                switch(elAlir.player) {
                    case 1:
                        // Linear search for the position of seat 1's card in play order within
                        // ThrowCards; every sweep index below is taken relative to that position.
                        int i1 = 0;
                        while(i1 < UGC2.Instance.ThrowCards.Count) {
                            if(UGC2.Instance.ThrowCards[i1].player == 1) {
                                break;
                            }
                            i1++;
                        }
                        // After a 1s pause, each MoveTo/ScaleTo pair tweens one card over 1s
                        // toward the winner's target while shrinking it to a scale of 0.001, so
                        // the cards appear to fly into the winner's seat.
                        yield return new WaitForSeconds(1f);
                        iTween.MoveTo(UGC2.Instance.ThrowCards[i1].card, new Vector3(16, 339, 0), 1f);
                        iTween.ScaleTo(UGC2.Instance.ThrowCards[i1].card, new Vector3(.001f, .001f, 0), 1f);
                        // The other three cards are picked relative to i1 so that, with exactly
                        // four cards, indices 0 to 3 are each swept once. i1 3 takes 0, 2, 1; i1 0
                        // takes 3, 1, 2; i1 1 takes 0, 2, 3; i1 2 takes 1, 3, 0.
                        if(i1 == 3) {
                            iTween.MoveTo(UGC2.Instance.ThrowCards[0].card, new Vector3(16, 339, 0), 1f);
                            iTween.ScaleTo(UGC2.Instance.ThrowCards[0].card, new Vector3(.001f, .001f, 0), 1f);
                            iTween.MoveTo(UGC2.Instance.ThrowCards[2].card, new Vector3(16, 339, 0), 1f);
                            iTween.ScaleTo(UGC2.Instance.ThrowCards[2].card, new Vector3(.001f, .001f, 0), 1f);
                            iTween.MoveTo(UGC2.Instance.ThrowCards[1].card, new Vector3(16, 339, 0), 1f);
                            iTween.ScaleTo(UGC2.Instance.ThrowCards[1].card, new Vector3(.001f, .001f, 0), 1f);
                        }
                        else {
                            // When the winner's card is first, index 3 stands in for i1 - 1,
                            // wrapping around the four positions.
                            if(i1 == 0) {
                                iTween.MoveTo(UGC2.Instance.ThrowCards[3].card, new Vector3(16, 339, 0), 1f);
                                iTween.ScaleTo(UGC2.Instance.ThrowCards[3].card, new Vector3(.001f, .001f, 0), 1f);
                            }
                            else {
                                iTween.MoveTo(UGC2.Instance.ThrowCards[ i1 - 1 ].card, new Vector3(16, 339, 0), 1f);
                                iTween.ScaleTo(UGC2.Instance.ThrowCards[ i1 - 1 ].card, new Vector3(.001f, .001f, 0), 1f);
                            }
                            iTween.MoveTo(UGC2.Instance.ThrowCards[ i1 + 1 ].card, new Vector3(16, 339, 0), 1f);
                            iTween.ScaleTo(UGC2.Instance.ThrowCards[ i1 + 1 ].card, new Vector3(.001f, .001f, 0), 1f);
                            // The third card lies two positions away: ahead of i1 when i1 is 0 or
                            // 1, behind it when i1 is 2. For i1 2 this picks index 0.
                            if(i1 == 1 || i1 == 0) {
                                iTween.MoveTo(UGC2.Instance.ThrowCards[ i1 + 2 ].card, new Vector3(16, 339, 0), 1f);
                                iTween.ScaleTo(UGC2.Instance.ThrowCards[ i1 + 2 ].card, new Vector3(.001f, .001f, 0), 1f);
                            }
                            else {
                                iTween.MoveTo(UGC2.Instance.ThrowCards[ i1 - 2 ].card, new Vector3(16, 339, 0), 1f);
                                iTween.ScaleTo(UGC2.Instance.ThrowCards[ i1 - 2 ].card, new Vector3(.001f, .001f, 0), 1f);
                            }
                        }
                        // Crediting the book and setting both turn and turnVar to seat 1 makes the
                        // trick winner open the next round through rotation 1 of the turn block.
                        // ShowPlayedCards is queued for 1.5s later, after the 1s tweens have run
                        // their course.
                        players[0].GetComponent<Player1>().books++;
                        UGC2.Instance.turn = 1;
                        turnVar = 1;
                        Invoke("ShowPlayedCards", 1.5f);
                    break;
                    // Same sweep for seat 2 as winner, toward (764, 102). The index choice follows
                    // the same pattern as above.
                    case 2:
                        int i2 = 0;
                        while(i2 < UGC2.Instance.ThrowCards.Count) {
                            if(UGC2.Instance.ThrowCards[i2].player == 2) {
                                break;
                            }
                            i2++;
                        }
                        yield return new WaitForSeconds(1f);
                        iTween.MoveTo(UGC2.Instance.ThrowCards[i2].card, new Vector3(764, 102, 0), 1f);
                        iTween.ScaleTo(UGC2.Instance.ThrowCards[i2].card, new Vector3(.001f, .001f, 0), 1f);
                        if(i2 == 3) {
                            iTween.MoveTo(UGC2.Instance.ThrowCards[0].card, new Vector3(764, 102, 0), 1f);
                            iTween.ScaleTo(UGC2.Instance.ThrowCards[0].card, new Vector3(.001f, .001f, 0), 1f);
                            iTween.MoveTo(UGC2.Instance.ThrowCards[2].card, new Vector3(764, 102, 0), 1f);
                            iTween.ScaleTo(UGC2.Instance.ThrowCards[2].card, new Vector3(.001f, .001f, 0), 1f);
                            iTween.MoveTo(UGC2.Instance.ThrowCards[1].card, new Vector3(764, 102, 0), 1f);
                            iTween.ScaleTo(UGC2.Instance.ThrowCards[1].card, new Vector3(.001f, .001f, 0), 1f);
                        }
                        else {
                            if(i2 == 0) {
                                iTween.MoveTo(UGC2.Instance.ThrowCards[3].card, new Vector3(764, 102, 0), 1f);
                                iTween.ScaleTo(UGC2.Instance.ThrowCards[3].card, new Vector3(.001f, .001f, 0), 1f);
                            }
                            else {
                                iTween.MoveTo(UGC2.Instance.ThrowCards[ i2 - 1 ].card, new Vector3(764, 102, 0), 1f);
                                iTween.ScaleTo(UGC2.Instance.ThrowCards[ i2 - 1 ].card, new Vector3(.001f, .001f, 0), 1f);
                            }
                            iTween.MoveTo(UGC2.Instance.ThrowCards[ i2 + 1 ].card, new Vector3(764, 102, 0), 1f);
                            iTween.ScaleTo(UGC2.Instance.ThrowCards[ i2 + 1 ].card, new Vector3(.001f, .001f, 0), 1f);
                            if(i2 == 1 || i2 == 0) {
                                iTween.MoveTo(UGC2.Instance.ThrowCards[ i2 + 2 ].card, new Vector3(764, 102, 0), 1f);
                                iTween.ScaleTo(UGC2.Instance.ThrowCards[ i2 + 2 ].card, new Vector3(.001f, .001f, 0), 1f);
                            }
                            else {
                                iTween.MoveTo(UGC2.Instance.ThrowCards[ i2 - 2 ].card, new Vector3(764, 102, 0), 1f);
                                iTween.ScaleTo(UGC2.Instance.ThrowCards[ i2 - 2 ].card, new Vector3(.001f, .001f, 0), 1f);
                            }
                        }
                        // Seat 2 wins the book and opens the next round through rotation 2.
                        players[1].GetComponent<Player2>().books++;
                        UGC2.Instance.turn = 2;
                        turnVar = 2;
                        Invoke("ShowPlayedCards", 1.5f);
                    break;
                    // Same sweep for seat 3 as winner, toward (25, -146).
                    case 3:
                        int i3 = 0;
                        while(i3 < UGC2.Instance.ThrowCards.Count) {
                            if(UGC2.Instance.ThrowCards[i3].player == 3) {
                                break;
                            }
                            i3++;
                        }
                        yield return new WaitForSeconds(1f);
                        iTween.MoveTo(UGC2.Instance.ThrowCards[i3].card, new Vector3(25, -146, 0), 1f);
                        iTween.ScaleTo(UGC2.Instance.ThrowCards[i3].card, new Vector3(.001f, .001f, 0), 1f);
                        if(i3 == 3) {
                            iTween.MoveTo(UGC2.Instance.ThrowCards[0].card, new Vector3(25, -146, 0), 1f);
                            iTween.ScaleTo(UGC2.Instance.ThrowCards[0].card, new Vector3(.001f, .001f, 0), 1f);
                            iTween.MoveTo(UGC2.Instance.ThrowCards[2].card, new Vector3(25, -146, 0), 1f);
                            iTween.ScaleTo(UGC2.Instance.ThrowCards[2].card, new Vector3(.001f, .001f, 0), 1f);
                            iTween.MoveTo(UGC2.Instance.ThrowCards[1].card, new Vector3(25, -146, 0), 1f);
                            iTween.ScaleTo(UGC2.Instance.ThrowCards[1].card, new Vector3(.001f, .001f, 0), 1f);
                        }
                        else {
                            if(i3 == 0) {
                                iTween.MoveTo(UGC2.Instance.ThrowCards[3].card, new Vector3(25, -146, 0), 1f);
                                iTween.ScaleTo(UGC2.Instance.ThrowCards[3].card, new Vector3(.001f, .001f, 0), 1f);
                            }
                            else {
                                iTween.MoveTo(UGC2.Instance.ThrowCards[ i3 - 1 ].card, new Vector3(25, -146, 0), 1f);
                                iTween.ScaleTo(UGC2.Instance.ThrowCards[ i3 - 1 ].card, new Vector3(.001f, .001f, 0), 1f);
                            }
                            iTween.MoveTo(UGC2.Instance.ThrowCards[ i3 + 1 ].card, new Vector3(25, -146, 0), 1f);
                            iTween.ScaleTo(UGC2.Instance.ThrowCards[ i3 + 1 ].card, new Vector3(.001f, .001f, 0), 1f);
                            if(i3 == 1 || i3 == 0) {
                                iTween.MoveTo(UGC2.Instance.ThrowCards[ i3 + 2 ].card, new Vector3(25, -146, 0), 1f);
                                iTween.ScaleTo(UGC2.Instance.ThrowCards[ i3 + 2 ].card, new Vector3(.001f, .001f, 0), 1f);
                            }
                            else {
                                iTween.MoveTo(UGC2.Instance.ThrowCards[ i3 - 2 ].card, new Vector3(25, -146, 0), 1f);
                                iTween.ScaleTo(UGC2.Instance.ThrowCards[ i3 - 2 ].card, new Vector3(.001f, .001f, 0), 1f);
                            }
                        }
                        // Seat 3 wins the book and opens the next round through rotation 3.
                        players[2].GetComponent<Player3>().books++;
                        UGC2.Instance.turn = 3;
                        turnVar = 3;
                        Invoke("ShowPlayedCards", 1.5f);
                    break;
                    // Same sweep for seat 4 as winner, toward (-774, 102).
                    case 4:
                        int i4 = 0;
                        while(i4 < UGC2.Instance.ThrowCards.Count) {
                            if(UGC2.Instance.ThrowCards[i4].player == 4) {
                                break;
                            }
                            i4++;
                        }
                        yield return new WaitForSeconds(1f);
                        iTween.MoveTo(UGC2.Instance.ThrowCards[i4].card, new Vector3(-774, 102, 0), 1f);
                        iTween.ScaleTo(UGC2.Instance.ThrowCards[i4].card, new Vector3(.001f, .001f, 0), 1f);
                        if(i4 == 3) {
                            iTween.MoveTo(UGC2.Instance.ThrowCards[0].card, new Vector3(-774, 102, 0), 1f);
                            iTween.ScaleTo(UGC2.Instance.ThrowCards[0].card, new Vector3(.001f, .001f, 0), 1f);
                            iTween.MoveTo(UGC2.Instance.ThrowCards[2].card, new Vector3(-774, 102, 0), 1f);
                            iTween.ScaleTo(UGC2.Instance.ThrowCards[2].card, new Vector3(.001f, .001f, 0), 1f);
                            iTween.MoveTo(UGC2.Instance.ThrowCards[1].card, new Vector3(-774, 102, 0), 1f);
                            iTween.ScaleTo(UGC2.Instance.ThrowCards[1].card, new Vector3(.001f, .001f, 0), 1f);
                        }
                        else {
                            if(i4 == 0) {
                                iTween.MoveTo(UGC2.Instance.ThrowCards[3].card, new Vector3(-774, 102, 0), 1f);
                                iTween.ScaleTo(UGC2.Instance.ThrowCards[3].card, new Vector3(.001f, .001f, 0), 1f);
                            }
                            else {
                                iTween.MoveTo(UGC2.Instance.ThrowCards[ i4 - 1 ].card, new Vector3(-774, 102, 0), 1f);
                                iTween.ScaleTo(UGC2.Instance.ThrowCards[ i4 - 1 ].card, new Vector3(.001f, .001f, 0), 1f);
                            }
                            iTween.MoveTo(UGC2.Instance.ThrowCards[ i4 + 1 ].card, new Vector3(-774, 102, 0), 1f);
                            iTween.ScaleTo(UGC2.Instance.ThrowCards[ i4 + 1 ].card, new Vector3(.001f, .001f, 0), 1f);
                            if(i4 == 1 || i4 == 0) {
                                iTween.MoveTo(UGC2.Instance.ThrowCards[ i4 + 2 ].card, new Vector3(-774, 102, 0), 1f);
                                iTween.ScaleTo(UGC2.Instance.ThrowCards[ i4 + 2 ].card, new Vector3(.001f, .001f, 0), 1f);
                            }
                            else {
                                iTween.MoveTo(UGC2.Instance.ThrowCards[ i4 - 2 ].card, new Vector3(-774, 102, 0), 1f);
                                iTween.ScaleTo(UGC2.Instance.ThrowCards[ i4 - 2 ].card, new Vector3(.001f, .001f, 0), 1f);
                            }
                        }
                        // Seat 4 wins the book and opens the next round through rotation 4.
                        players[3].GetComponent<Player4>().books++;
                        UGC2.Instance.turn = 4;
                        turnVar = 4;
                        Invoke("ShowPlayedCards", 1.5f);
                    break;
                }
                // Moves every trick card, in play order, from ThrowCards into thrownCards. This
                // empties ThrowCards, so the turn block's Count < 4 test passes again on the next
                // loop pass. The move happens right after the tweens are started, while the cards
                // are still animating.
                while(UGC2.Instance.ThrowCards.Count > 0) {
                    UGC2.Instance.thrownCards.Add(UGC2.Instance.ThrowCards[0].card);
                    UGC2.Instance.ThrowCards.RemoveAt(0);
                }
                // Set once per closed trick, after ThrowCards is emptied, so the next trick starts
                // with no first card recorded and layerOut back at 3.
                UGC2.Instance.firstThrowCard = null;
                UGC2.Instance.layerOut = 3;
                // The hand is scored only when seat 1's list in UGC2.Instance is empty; the other
                // seats' hands are not checked.
                if(UGC2.Instance.player1.Count == 0) {
                    exitInBidding = false;
                    exitInDiscard = false;
                    exitInGame = false;
                    // adRoll is an int from 0 to 99, because Random.Range with int bounds excludes
                    // the maximum. An interstitial is offered only for rolls 0 to 33, which is 34
                    // of the 100 values.
                    int adRoll = Random.Range(0, 100);
                    // Books are summed per team: blue is seats 1 and 3, red is seats 2 and 4.
                    int blue = player1.GetComponent<Player1>().books + player3.GetComponent<Player3>().books,
                    red = player2.GetComponent<Player2>().books + player4.GetComponent<Player4>().books;
                    // Only the "Red" and "Blue" values are scored. Any other biddingTeam leaves
                    // both scores untouched, and the loop keeps running.
                    if(UGC2.Instance.biddingTeam == "Red") {
                        // Books beyond six count toward the contract. The team makes it when
                        // gameBidNum <= books - 6 and then gains books - 6, doubled for no trump;
                        // otherwise it loses gameBidNum, also doubled. Example: a bid of 4 with 11
                        // red books gives 5 >= 4, so +5, or +10 with no trump. With 9 books it
                        // gives 3 < 4, so -4 or -8.
                        if(UGC2.Instance.gameBidNum <= red - 6) {
                            if(UGC2.Instance.isNoTrump) {
                                UGC2.Instance.redScore += 2 * (red - 6);
                            }
                            else {
                                UGC2.Instance.redScore += red - 6;
                            }
                        }
                        else {
                            if(UGC2.Instance.isNoTrump) {
                                UGC2.Instance.redScore += -2 * UGC2.Instance.gameBidNum;
                            }
                            else {
                                UGC2.Instance.redScore -= UGC2.Instance.gameBidNum;
                            }
                        }
                        
                        // The game ends when either team reaches 7 or drops to -7. Both scores are
                        // tested, not only the bidding team's.
                        if(UGC2.Instance.redScore >= 7 || UGC2.Instance.redScore <= -7 || UGC2.Instance.blueScore >= 7 || UGC2.Instance.blueScore <= -7) {
                            // Outcomes are recorded from the blue side: red ahead is logged and
                            // counted as Game Lost, blue ahead as Game Won. With equal scores
                            // neither branch runs, yet the break below still ends the loop.
                            if(UGC2.Instance.redScore > UGC2.Instance.blueScore) {
                                // firstGameOver only ever goes from false to true here.
                                if(!UGC2.Instance.firstGameOver) {
                                    UGC2.Instance.firstGameOver = true;
                                }
                                GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
                                    .SetEventCategory("GameEnd")
                                    .SetEventAction("Game Lost"));
                                UGC2.Instance.inGame = false;
                                // On a loss, exp still grows by givenExpLost and gameLost is
                                // counted; LevelCalculator runs after both are updated. No coins
                                // are added, and the panel shows the bet as a negative amount.
                                UGC2.Instance.exp += UGC2.Instance.givenExpLost;
                                gameOver.transform.GetChild(1).GetChild(7).GetChild(0).GetComponent<Text>().text = "+" + UGC2.Instance.givenExpLost;
                                UGC2.Instance.gameLost++;
                                LevelCalculator();
                                // gameOver child 1 holds the blue side under child 3 (seats 1 and
                                // 3, blue score) and the red side under child 6 (seats 2 and 4,
                                // red score). On each side, children 0 and 2 are shown for the
                                // winner and child 7 for the loser. Child 1 of the winning side is
                                // switched on only after the 0.5s wait that follows the open
                                // animation.
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(0).gameObject.SetActive(false);
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(1).gameObject.SetActive(false);
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(2).gameObject.SetActive(false);
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(7).gameObject.SetActive(true);
                                // Each seat's avatar is copied from the SpriteRenderer on child 2
                                // of its seat object into the matching panel image.
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(3).GetChild(0).GetComponent<Image>().sprite = player1.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(4).GetChild(0).GetComponent<Image>().sprite = player3.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(3).GetChild(0).GetComponent<Image>().sprite = player2.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(4).GetChild(0).GetComponent<Image>().sprite = player4.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(6).GetComponent<Text>().text = "SCORE: " + UGC2.Instance.blueScore;
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(0).gameObject.SetActive(true);
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(2).gameObject.SetActive(true);
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(7).gameObject.SetActive(false);
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(6).GetComponent<Text>().text = "SCORE: " + UGC2.Instance.redScore;
                                // Child 8 of the panel shows the coin change; child 7 shows the
                                // exp gained.
                                gameOver.transform.GetChild(1).GetChild(8).GetChild(0).GetComponent<Text>().text = "-" + UGC2.Instance.bet;
                                canvas.GetComponent<Animator>().Play("Game Over open");
                                yield return new WaitForSeconds(0.5f);
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(1).gameObject.SetActive(true);
                                // When an interstitial is shown, a new one is requested right away
                                // through loadInterstitial.
                                if(!UGC2.Instance.noAds && AMR.AMRSDK.isInterstitialReady() && adRoll >= 0 && adRoll <= 33) {
                                    AdManager.instance.ShowInterstitial();
                                    AMR.AMRSDK.loadInterstitial();
                                    adRoll = Random.Range(0, 100);
                                }
                            }
                            else if(UGC2.Instance.redScore < UGC2.Instance.blueScore) {
                                if(!UGC2.Instance.firstGameOver) {
                                    UGC2.Instance.firstGameOver = true;
                                }
                                GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
                                    .SetEventCategory("GameEnd")
                                    .SetEventAction("Game Won"));
                                UGC2.Instance.inGame = false;
                                UGC2.Instance.exp += UGC2.Instance.givenExpWon;
                                gameOver.transform.GetChild(1).GetChild(7).GetChild(0).GetComponent<Text>().text = "+" + UGC2.Instance.givenExpWon;
                                UGC2.Instance.gameWon++;
                                LevelCalculator();
                                // The rate-us flag is raised only when rateUs is on, GetDaysPassed
                                // reports at least one day, and wins exceed losses by at least
                                // one. gameWon is raised just before this test, so the new win
                                // counts: 3 wins and 3 losses become 4 to 3, which passes.
                                if(UGC2.Instance.rateUs && UGC2.GetDaysPassed() >= 1 && (UGC2.Instance.gameWon - UGC2.Instance.gameLost) >= 1) {
                                    UGC2.Instance.showRateUs = true;
                                }
                                // A win pays 2 * bet coins, and the panel shows that same amount
                                // unsigned. Example: a bet of 50 adds 100 coins and shows "100".
                                UGC2.Instance.coin += 2 * UGC2.Instance.bet;
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(3).GetChild(0).GetComponent<Image>().sprite = player1.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(4).GetChild(0).GetComponent<Image>().sprite = player3.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(3).GetChild(0).GetComponent<Image>().sprite = player2.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(4).GetChild(0).GetComponent<Image>().sprite = player4.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(0).gameObject.SetActive(true);
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(2).gameObject.SetActive(true);
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(7).gameObject.SetActive(false);
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(6).GetComponent<Text>().text = "SCORE: " + UGC2.Instance.blueScore;
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(0).gameObject.SetActive(false);
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(1).gameObject.SetActive(false);
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(2).gameObject.SetActive(false);
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(7).gameObject.SetActive(true);
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(6).GetComponent<Text>().text = "SCORE: " + UGC2.Instance.redScore;
                                gameOver.transform.GetChild(1).GetChild(8).GetChild(0).GetComponent<Text>().text = "" + (2 * UGC2.Instance.bet);
                                canvas.GetComponent<Animator>().Play("Game Over open");
                                yield return new WaitForSeconds(0.5f);
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(1).gameObject.SetActive(true);
                                if(!UGC2.Instance.noAds && AMR.AMRSDK.isInterstitialReady() && adRoll >= 0 && adRoll <= 33) {
                                    AdManager.instance.ShowInterstitial();
                                    AMR.AMRSDK.loadInterstitial();
                                    adRoll = Random.Range(0, 100);
                                }
                            }
                            // This break sits outside the trick switch, so it leaves the
                            // while(true) loop and ends the coroutine after any game-over outcome.
                            break;
                        }
                        else {
                            // Neither team reached 7 or -7. The hand-over panel shows both scores
                            // and the four avatars, with blue seats under child 1 and red seats
                            // under child 2. The code then waits 0.5s for the open animation, may
                            // show an ad, and waits another 2s before LoadScene.
                            GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
                                .SetEventCategory("GameEnd")
                                .SetEventAction("Hand Over"));
                            handOver.transform.GetChild(1).GetChild(1).GetChild(2).GetComponent<Text>().text = "SCORE:  " + UGC2.Instance.blueScore;
                            handOver.transform.GetChild(1).GetChild(2).GetChild(2).GetComponent<Text>().text = "SCORE:  " + UGC2.Instance.redScore;
                            handOver.transform.GetChild(1).GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>().sprite = player1.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                            handOver.transform.GetChild(1).GetChild(1).GetChild(1).GetChild(0).GetComponent<Image>().sprite = player3.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                            handOver.transform.GetChild(1).GetChild(2).GetChild(0).GetChild(0).GetComponent<Image>().sprite = player2.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                            handOver.transform.GetChild(1).GetChild(2).GetChild(1).GetChild(0).GetComponent<Image>().sprite = player4.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                            canvas.GetComponent<Animator>().Play("Hand end open");
                            yield return new WaitForSeconds(0.5f);
                            if(!UGC2.Instance.noAds && AMR.AMRSDK.isInterstitialReady() && adRoll >= 0 && adRoll <= 33) {
                                AdManager.instance.ShowInterstitial();
                                AMR.AMRSDK.loadInterstitial();
                                adRoll = Random.Range(0, 100);
                            }
                            yield return new WaitForSeconds(2f);
                            // LoadScene is called before the break, and inGame is left true on
                            // this path; only the game-over branches lower it.
                            LoadScene();
                            break;
                        }
                    }
                    else if(UGC2.Instance.biddingTeam == "Blue") {
                        // Blue mirrors red scoring with blue's book count. Example: a bid of 3
                        // with 10 blue books gives 4 >= 3, so +4, or +8 with no trump. With 8
                        // books it gives 2 < 3, so -3 or -6.
                        if(UGC2.Instance.gameBidNum <= blue - 6) {
                            if(UGC2.Instance.isNoTrump) {
                                UGC2.Instance.blueScore += 2 * (blue - 6);
                            }
                            else {
                                UGC2.Instance.blueScore += blue - 6;
                            }
                        }
                        else {
                            if(UGC2.Instance.isNoTrump) {
                                UGC2.Instance.blueScore += -2 * UGC2.Instance.gameBidNum;
                            }
                            else {
                                UGC2.Instance.blueScore -= UGC2.Instance.gameBidNum;
                            }
                        }
                        // Same end test as the red branch: either score at 7 or beyond, in either
                        // direction.
                        if(UGC2.Instance.redScore >= 7 || UGC2.Instance.redScore <= -7 || UGC2.Instance.blueScore >= 7 || UGC2.Instance.blueScore <= -7) {
                            // Blue ahead is a win. The handling matches the red branch's win, but
                            // here the rate-us test runs before exp and LevelCalculator are
                            // updated.
                            if(UGC2.Instance.blueScore > UGC2.Instance.redScore) {
                                if(!UGC2.Instance.firstGameOver) {
                                    UGC2.Instance.firstGameOver = true;
                                }
                                GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
                                    .SetEventCategory("GameEnd")
                                    .SetEventAction("Game Won"));
                                UGC2.Instance.inGame = false;
                                UGC2.Instance.gameWon++;
                                if(UGC2.Instance.rateUs && UGC2.GetDaysPassed() >= 1 && (UGC2.Instance.gameWon - UGC2.Instance.gameLost) >= 1) {
                                    UGC2.Instance.showRateUs = true;
                                }
                                UGC2.Instance.exp += UGC2.Instance.givenExpWon;
                                gameOver.transform.GetChild(1).GetChild(7).GetChild(0).GetComponent<Text>().text = "+" + UGC2.Instance.givenExpWon;
                                LevelCalculator();
                                // The win pays 2 * bet coins, matching the unsigned amount written
                                // to child 8 of the panel.
                                UGC2.Instance.coin += 2 * UGC2.Instance.bet;
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(3).GetChild(0).GetComponent<Image>().sprite = player1.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(4).GetChild(0).GetComponent<Image>().sprite = player3.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(3).GetChild(0).GetComponent<Image>().sprite = player2.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(4).GetChild(0).GetComponent<Image>().sprite = player4.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(0).gameObject.SetActive(true);
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(2).gameObject.SetActive(true);
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(7).gameObject.SetActive(false);
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(6).GetComponent<Text>().text = "SCORE: " + UGC2.Instance.blueScore;
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(0).gameObject.SetActive(false);
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(1).gameObject.SetActive(false);
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(2).gameObject.SetActive(false);
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(7).gameObject.SetActive(true);
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(6).GetComponent<Text>().text = "SCORE: " + UGC2.Instance.redScore;
                                gameOver.transform.GetChild(1).GetChild(8).GetChild(0).GetComponent<Text>().text = "" + (2 * UGC2.Instance.bet);
                                canvas.GetComponent<Animator>().Play("Game Over open");
                                yield return new WaitForSeconds(0.5f);
                                // Blue side's child 1 is revealed only after the open animation
                                // has had 0.5s.
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(1).gameObject.SetActive(true);
                                if(!UGC2.Instance.noAds && AMR.AMRSDK.isInterstitialReady() && adRoll >= 0 && adRoll <= 33) {
                                    AdManager.instance.ShowInterstitial();
                                    AMR.AMRSDK.loadInterstitial();
                                    adRoll = Random.Range(0, 100);
                                }
                            }
                            else if(UGC2.Instance.redScore > UGC2.Instance.blueScore) {
                                if(!UGC2.Instance.firstGameOver) {
                                    UGC2.Instance.firstGameOver = true;
                                }
                                GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
                                    .SetEventCategory("GameEnd")
                                    .SetEventAction("Game Lost"));
                                UGC2.Instance.inGame = false;
                                UGC2.Instance.exp += UGC2.Instance.givenExpLost;
                                gameOver.transform.GetChild(1).GetChild(7).GetChild(0).GetComponent<Text>().text = "+" + UGC2.Instance.givenExpLost;
                                UGC2.Instance.gameLost++;
                                LevelCalculator();
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(3).GetChild(0).GetComponent<Image>().sprite = player1.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(4).GetChild(0).GetComponent<Image>().sprite = player3.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(3).GetChild(0).GetComponent<Image>().sprite = player2.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(4).GetChild(0).GetComponent<Image>().sprite = player4.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(0).gameObject.SetActive(false);
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(1).gameObject.SetActive(false);
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(2).gameObject.SetActive(false);
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(7).gameObject.SetActive(true);
                                gameOver.transform.GetChild(1).GetChild(3).GetChild(6).GetComponent<Text>().text = "SCORE:  " + UGC2.Instance.blueScore;
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(0).gameObject.SetActive(true);
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(2).gameObject.SetActive(true);
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(7).gameObject.SetActive(false);
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(6).GetComponent<Text>().text = "SCORE:  " + UGC2.Instance.redScore;
                                gameOver.transform.GetChild(1).GetChild(8).GetChild(0).GetComponent<Text>().text = "-" + UGC2.Instance.bet;
                                canvas.GetComponent<Animator>().Play("Game Over open");
                                yield return new WaitForSeconds(0.5f);
                                // Red side's child 1 is revealed after the 0.5s wait, mirroring
                                // the win path.
                                gameOver.transform.GetChild(1).GetChild(6).GetChild(1).gameObject.SetActive(true);
                                if(!UGC2.Instance.noAds && AMR.AMRSDK.isInterstitialReady() && adRoll >= 0 && adRoll <= 33) {
                                    AdManager.instance.ShowInterstitial();
                                    AMR.AMRSDK.loadInterstitial();
                                    adRoll = Random.Range(0, 100);
                                }
                            }
                            // Ends the coroutine after the game-over outcome for a blue bid,
                            // including when the scores are equal.
                            break;
                        }
                        else {
                            // Hand-over path for a blue bid, identical to the red one: it logs the
                            // event, fills the panel, may show an ad, then reloads.
                            GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
                                .SetEventCategory("GameEnd")
                                .SetEventAction("Hand Over"));
                            handOver.transform.GetChild(1).GetChild(1).GetChild(2).GetComponent<Text>().text = "SCORE:  " + UGC2.Instance.blueScore;
                            handOver.transform.GetChild(1).GetChild(2).GetChild(2).GetComponent<Text>().text = "SCORE:  " + UGC2.Instance.redScore;
                            handOver.transform.GetChild(1).GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>().sprite = player1.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                            handOver.transform.GetChild(1).GetChild(1).GetChild(1).GetChild(0).GetComponent<Image>().sprite = player3.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                            handOver.transform.GetChild(1).GetChild(2).GetChild(0).GetChild(0).GetComponent<Image>().sprite = player2.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                            handOver.transform.GetChild(1).GetChild(2).GetChild(1).GetChild(0).GetComponent<Image>().sprite = player4.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
                            canvas.GetComponent<Animator>().Play("Hand end open");
                            yield return new WaitForSeconds(0.5f);
                            if(!UGC2.Instance.noAds && AMR.AMRSDK.isInterstitialReady() && adRoll >= 0 && adRoll <= 33) {
                                AdManager.instance.ShowInterstitial();
                                AMR.AMRSDK.loadInterstitial();
                                adRoll = Random.Range(0, 100);
                            }
                            yield return new WaitForSeconds(2f);
                            // After the 2.5s of waits, LoadScene runs and the break ends this
                            // coroutine with inGame still true.
                            LoadScene();
                            break;
                        }
                    }
                }
            }
        }
    }
}
