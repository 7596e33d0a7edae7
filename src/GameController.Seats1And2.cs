/*
 * Computes the player's level from experience, sets the table's trump, no-trump and direction
 * icons, fades card renderers, and runs the turn coroutines for seats 1 and 2. All of these read
 * and write shared game state on UGC2.Instance: exp, level, turn, the bid list, gameDir, trump and
 * the phase flags gameStart, chooseTrump and play. Each seat coroutine waits, then takes one of
 * three branches by phase: bidding, choosing trump with the kitty discard, or normal play. Before
 * acting, each branch sets the exitIn flags so that exactly one of them marks the current phase.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityEngine.UI.Extensions.UICylinderScroller;

public partial class GameController : MonoBehaviour {

    /// <summary>
    /// Recomputes level from exp, then raises three reward counters by multiples of the new level
    /// and calls LevelUp only when the floored level has changed. The counters grow on every call,
    /// not only on a level change: at level 3 each call adds 6 to givenExpLost and givenExpWon and
    /// 15 to dailyRewardAmount.
    /// </summary>
    void LevelCalculator () {
        // If exp is below -5, the discriminant is negative and Mathf.Sqrt returns NaN.
        // Mathf.Sign(NaN) is -1 and every comparison with NaN is false, so in that case level
        // keeps its old value.
        float levelRoot,
            discriminant = 400 + (80 * UGC2.Instance.exp);
        // Level is the positive root of exp = 20·L² − 20·L, taken as (20 + √(400 + 80·exp)) / 40.
        // Exp 0 gives (20 + 20) / 40 = 1, so the lowest level is 1. Exp 40 gives √3600 = 60, so
        // (20 + 60) / 40 = 2. Exp 120 gives √10000 = 100, so level 3.
        levelRoot = (20 + Mathf.Sqrt (discriminant)) / 40;
        // Captured before the update so that the comparison at the end can detect a change in
        // level.
        float oldLevel = UGC2.Instance.level;
        // For any non-negative discriminant the larger root is at least 0.5, so this branch runs
        // unless the root reaches the one-million cap or is NaN.
        if (Mathf.Sign (levelRoot) == 1 && levelRoot < 1000000) {
            // Flooring gives whole levels: exp 100 gives √8400 ≈ 91.65, so (20 + 91.65) / 40 ≈
            // 2.79, which becomes level 2.
            UGC2.Instance.level = Mathf.Floor (levelRoot);
        } else {
            // Fallback that takes the smaller root, under the same cap.
            float otherRoot = (20 - Mathf.Sqrt (discriminant)) / 40;
            if (otherRoot < 1000000) {
                UGC2.Instance.level = Mathf.Floor (otherRoot);
            }
        }

        // These gains depend on the level just computed, so they must follow the level update.
        UGC2.Instance.givenExpLost += 2 * UGC2.Instance.level;
        UGC2.Instance.givenExpWon += 2 * UGC2.Instance.level;
        UGC2.Instance.dailyRewardAmount += 5 * UGC2.Instance.level;
        if (oldLevel != UGC2.Instance.level)
            LevelUp ();
    }

    /// <summary>
    /// Sets the table's indicator children from the game state: child 3 is the no-trump marker,
    /// child 1 the trump suit and child 2 the direction. The strings must match exactly; any other
    /// value leaves that child's sprite and visibility as they were.
    /// </summary>
    void SetTable () {
        if (UGC2.Instance.isNoTrump) {
            // noTrump[0] is the sprite for a no-trump game and noTrump[1] is used otherwise; child
            // 3 is shown either way.
            table.transform.GetChild (3).GetComponent<SpriteRenderer> ().sprite = table.GetComponent<Table> ().noTrump[0];
            table.transform.GetChild (3).gameObject.SetActive (true);
            table.transform.GetChild (1).gameObject.SetActive (false);
        } else {
            table.transform.GetChild (3).GetComponent<SpriteRenderer> ().sprite = table.GetComponent<Table> ().noTrump[1];
            table.transform.GetChild (3).gameObject.SetActive (true);
        }
        // Only "Uptown" and "Downtown" change child 2; any other gameDir leaves it untouched.
        if (UGC2.Instance.gameDir == "Uptown") {
            table.transform.GetChild (2).GetComponent<SpriteRenderer> ().sprite = table.GetComponent<Table> ().upDown[0];
            table.transform.GetChild (2).gameObject.SetActive (true);
        }

        if (UGC2.Instance.gameDir == "Downtown") {
            table.transform.GetChild (2).GetComponent<SpriteRenderer> ().sprite = table.GetComponent<Table> ().upDown[1];
            table.transform.GetChild (2).gameObject.SetActive (true);
        }

        // The four suit names map in order to trumps[0] through trumps[3].
        if (UGC2.Instance.trump == "karo") {
            table.transform.GetChild (1).GetComponent<SpriteRenderer> ().sprite = table.GetComponent<Table> ().trumps[0];
            table.transform.GetChild (1).gameObject.SetActive (true);
        } else if (UGC2.Instance.trump == "kupa") {
            table.transform.GetChild (1).GetComponent<SpriteRenderer> ().sprite = table.GetComponent<Table> ().trumps[1];
            table.transform.GetChild (1).gameObject.SetActive (true);
        } else if (UGC2.Instance.trump == "maca") {
            table.transform.GetChild (1).GetComponent<SpriteRenderer> ().sprite = table.GetComponent<Table> ().trumps[2];
            table.transform.GetChild (1).gameObject.SetActive (true);
        } else if (UGC2.Instance.trump == "sinek") {
            table.transform.GetChild (1).GetComponent<SpriteRenderer> ().sprite = table.GetComponent<Table> ().trumps[3];
            table.transform.GetChild (1).gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// Fades every card part from its current alpha to targetAlpha over duration seconds, one step per
    /// frame. The start alpha is read once from child 1, so all parts fade together from that
    /// value. Because the loop stops before t reaches 1, the last frame is only close to targetAlpha. A
    /// joker has five render children where other cards have seven, and the two lists use different
    /// renderer types at the ends.
    /// </summary>
    IEnumerator FadeTo (float targetAlpha, float duration, GameObject go) {
        float alpha = go.transform.GetChild (1).GetComponent<SpriteRenderer> ().material.color.a;
        // If duration is 0, the step is infinite and the loop body runs once, at t = 0.
        for (float t = 0f; t < 1f; t += Time.deltaTime / duration) {
            // RGB is forced to white on every frame, so any tint a card part had before the fade
            // is replaced and only alpha is interpolated.
            Color newColor = new Color (1f, 1f, 1f, Mathf.Lerp (alpha, targetAlpha, t));
            // The suit on CardTouch decides which child layout is assumed; the wrong layout would
            // call GetComponent for a renderer type the child may not have.
            if (go.GetComponent<CardTouch> ().suit != "joker") {
                go.transform.GetChild (0).GetComponent<MeshRenderer> ().material.color = newColor;
                go.transform.GetChild (1).GetComponent<SpriteRenderer> ().material.color = newColor;
                go.transform.GetChild (2).GetComponent<SpriteRenderer> ().material.color = newColor;
                go.transform.GetChild (3).GetComponent<SpriteRenderer> ().material.color = newColor;
                go.transform.GetChild (4).GetComponent<SpriteRenderer> ().material.color = newColor;
                go.transform.GetChild (5).GetComponent<SpriteRenderer> ().material.color = newColor;
                go.transform.GetChild (6).GetComponent<MeshRenderer> ().material.color = newColor;
            } else {
                go.transform.GetChild (0).GetComponent<MeshRenderer> ().material.color = newColor;
                go.transform.GetChild (1).GetComponent<SpriteRenderer> ().material.color = newColor;
                go.transform.GetChild (2).GetComponent<SpriteRenderer> ().material.color = newColor;
                go.transform.GetChild (3).GetComponent<SpriteRenderer> ().material.color = newColor;
                go.transform.GetChild (4).GetComponent<MeshRenderer> ().material.color = newColor;
            }
            // Yields once per frame so that t advances by that frame's deltaTime.
            yield return null;
        }
    }

    /// <summary>
    /// Turn coroutine for seat 1 (Blue). The phase and turn flags are checked only after the first
    /// one-second wait, so it acts on whatever the state is at that moment.
    /// </summary>
    IEnumerator Player1 () {
        yield return new WaitForSeconds (1f);
        if (UGC2.Instance.gameStart && UGC2.Instance.turn == 1) {
            // Marks bidding as the current phase and clears the other two exitIn flags.
            exitInBidding = true;
            exitInDiscard = false;
            exitInGame = false;
            yield return new WaitForSeconds (0.5f);
            BidVer (UGC2.Instance.player1, 1, "Blue");

            // After BidVer, the last entry of bid is taken as this seat's bid. Under child 3,
            // child 2 is the pass badge, while children 0 and 1 show the direction icon and the
            // bid number.
            if (UGC2.Instance.bid[UGC2.Instance.bid.Count - 1].dir == "Pass")
            {
                player1.transform.GetChild (3).GetChild (0).gameObject.SetActive (false);
                player1.transform.GetChild (3).GetChild (1).gameObject.SetActive (false);
                player1.transform.GetChild (3).GetChild (2).gameObject.SetActive (true);
            } else {
                player1.transform.GetChild (3).GetChild (0).gameObject.SetActive (true);
                player1.transform.GetChild (3).GetChild (1).gameObject.SetActive (true);
                player1.transform.GetChild (3).GetChild (2).gameObject.SetActive (false);
                player1.transform.GetChild (3).GetChild (1).GetComponent<TextMesh> ().text = UGC2.Instance.bid[UGC2.Instance.bid.Count - 1].num.ToString ();
                // ok[0] is Uptown, ok[1] is Downtown and ok[2] is No Trump; any other dir keeps
                // the icon's previous sprite.
                if (UGC2.Instance.bid[UGC2.Instance.bid.Count - 1].dir == "No Trump") {
                    player1.transform.GetChild (3).GetChild (0).GetComponent<SpriteRenderer> ().sprite = ok[2];
                } else if (UGC2.Instance.bid[UGC2.Instance.bid.Count - 1].dir == "Uptown") {
                    player1.transform.GetChild (3).GetChild (0).GetComponent<SpriteRenderer> ().sprite = ok[0];
                } else if (UGC2.Instance.bid[UGC2.Instance.bid.Count - 1].dir == "Downtown") {
                    player1.transform.GetChild (3).GetChild (0).GetComponent<SpriteRenderer> ().sprite = ok[1];
                }

            }

            player1.GetComponent<Animator> ().Play ("player1 bidding");
            yield return new WaitForSeconds (.2f);

            // Bidding ends once four bids are stored; clearing gameStart stops later calls from
            // entering this branch.
            if (UGC2.Instance.bid.Count == 4) {
                UGC2.Instance.gameStart = false;
            }
        } else if (UGC2.Instance.chooseTrump && UGC2.Instance.turn == 1) {
            exitInDiscard = true;
            exitInBidding = false;
            exitInGame = false;
            // In no-trump, the koz field of the first bid picks the direction from bidDir, and the
            // hands of all four seats are re-sorted for that direction.
            if (UGC2.Instance.isNoTrump) {
                if (UGC2.Instance.bid[0].koz == "uptown") {
                    UGC2.Instance.gameDir = UGC2.Instance.bidDir[0];
                }
                if (UGC2.Instance.bid[0].koz == "downtown") {
                    UGC2.Instance.gameDir = UGC2.Instance.bidDir[1];
                }
                if (UGC2.Instance.gameDir == "Downtown") {
                    NoTrumpDownSort (1);
                    NoTrumpDownSort (2);
                    NoTrumpDownSort (3);
                    NoTrumpDownSort (4);
                } else if (UGC2.Instance.gameDir == "Uptown") {
                    NoTrumpUpSort (1);
                    NoTrumpUpSort (2);
                    NoTrumpUpSort (3);
                    NoTrumpUpSort (4);
                }
            } else {
                // With a trump suit, the seat chooses it and changeSortInt runs right after.
                ChooseTrump (UGC2.Instance.player1);
                changeSortInt ();
            }

            // Shows the direction icon on the table and re-sorts seat 3's hand, using the no-trump
            // or the trump sort that matches the mode.
            if (UGC2.Instance.gameDir == "Uptown") {
                table.transform.GetChild (2).GetComponent<SpriteRenderer> ().sprite = table.GetComponent<Table> ().upDown[0];
                table.transform.GetChild (2).gameObject.SetActive (true);
                if (UGC2.Instance.isNoTrump) {
                    NoTrumpUpSort (3);
                } else {
                    UptownSort (3);
                }
            } else if (UGC2.Instance.gameDir == "Downtown") {
                table.transform.GetChild (2).GetComponent<SpriteRenderer> ().sprite = table.GetComponent<Table> ().upDown[1];
                table.transform.GetChild (2).gameObject.SetActive (true);
                if (UGC2.Instance.isNoTrump) {
                    NoTrumpDownSort (3);
                } else {
                    DowntownSort (3);
                }
            }
            // The waits between steps give each animation time to play: kitty deal, then the
            // discard one second later, then kitty end half a second after that.
            yield return new WaitForSeconds (1f);

            deckAnim.GetComponent<Animator> ().Play ("kitty deal"); //kitty animation

            yield return new WaitForSeconds (1f);
            DiscardCards (UGC2.Instance.gameDir, UGC2.Instance.player1, 1);

            yield return new WaitForSeconds (0.5f);
            deck.GetComponent<Animator> ().Play ("kitty end1");

            yield return new WaitForSeconds (1f);
            // If seat 1 has fewer than one book, one is added; for example, 0 becomes 1.
            if (players[0].GetComponent<Player1> ().books < 1) {
                players[0].GetComponent<Player1> ().books++;
            }

            // The deck is hidden before seat 1 throws its first card.
            deck.SetActive(false);
            // Waits for CardThrow to finish, so ElAlir and the switch to play come only after the
            // card is thrown.
            yield return StartCoroutine (CardThrow (UGC2.Instance.player1, 1, "Blue"));
            exitInGame = true;
            exitInBidding = false;
            exitInDiscard = false;
            ElAlir ();
            // Clearing chooseTrump and setting play sends the next call on seat 1's turn to the
            // play branch.
            UGC2.Instance.chooseTrump = false;
            UGC2.Instance.play = true;
        } else if (UGC2.Instance.turn == 1 && UGC2.Instance.play) {
            exitInGame = true;
            exitInBidding = false;
            exitInDiscard = false;
            yield return StartCoroutine (CardThrow (UGC2.Instance.player1, 1, "Blue"));
            ElAlir ();
        }
    }

    /// <summary>
    /// Turn coroutine for seat 2 (Red), mirroring Player1 with seat index 2, players[1] and the
    /// "player2 bidding", "kitty deal2" and "kitty end2" animations. The post-bid wait is 0.1 s
    /// instead of 0.2 s.
    /// </summary>
    IEnumerator Player2 () {
        yield return new WaitForSeconds (1f);
        // Bidding branch: sets the phase flags, records the bid through BidVer and shows it on
        // seat 2's bubble.
        if (UGC2.Instance.gameStart && UGC2.Instance.turn == 2) {
            exitInBidding = true;
            exitInDiscard = false;
            exitInGame = false;
            yield return new WaitForSeconds (0.5f);
            BidVer (UGC2.Instance.player2, 2, "Red");

            // Same bubble layout as seat 1: child 2 of child 3 for a pass, children 0 and 1 for
            // the direction icon and the number.
            if (UGC2.Instance.bid[UGC2.Instance.bid.Count - 1].dir == "Pass")
            {
                player2.transform.GetChild (3).GetChild (0).gameObject.SetActive (false);
                player2.transform.GetChild (3).GetChild (1).gameObject.SetActive (false);
                player2.transform.GetChild (3).GetChild (2).gameObject.SetActive (true);
            } else {
                player2.transform.GetChild (3).GetChild (0).gameObject.SetActive (true);
                player2.transform.GetChild (3).GetChild (1).gameObject.SetActive (true);
                player2.transform.GetChild (3).GetChild (2).gameObject.SetActive (false);
                player2.transform.GetChild (3).GetChild (1).GetComponent<TextMesh> ().text = UGC2.Instance.bid[UGC2.Instance.bid.Count - 1].num.ToString ();
                if (UGC2.Instance.bid[UGC2.Instance.bid.Count - 1].dir == "No Trump") {
                    player2.transform.GetChild (3).GetChild (0).GetComponent<SpriteRenderer> ().sprite = ok[2];
                } else if (UGC2.Instance.bid[UGC2.Instance.bid.Count - 1].dir == "Uptown") {
                    player2.transform.GetChild (3).GetChild (0).GetComponent<SpriteRenderer> ().sprite = ok[0];
                } else if (UGC2.Instance.bid[UGC2.Instance.bid.Count - 1].dir == "Downtown") {
                    player2.transform.GetChild (3).GetChild (0).GetComponent<SpriteRenderer> ().sprite = ok[1];
                }

            }

            player2.GetComponent<Animator> ().Play ("player2 bidding");
            yield return new WaitForSeconds (.1f);

            // Four stored bids end bidding for every seat, because gameStart is shared state.
            if (UGC2.Instance.bid.Count == 4) {
                UGC2.Instance.gameStart = false;
            }
        } else if (UGC2.Instance.chooseTrump && UGC2.Instance.turn == 2) {
            exitInDiscard = true;
            exitInBidding = false;
            exitInGame = false;
            // The koz field of the first bid chooses the direction from bidDir; all four hands are
            // then re-sorted for it.
            if (UGC2.Instance.isNoTrump) {
                if (UGC2.Instance.bid[0].koz == "uptown") {
                    UGC2.Instance.gameDir = UGC2.Instance.bidDir[0];
                }
                if (UGC2.Instance.bid[0].koz == "downtown") {
                    UGC2.Instance.gameDir = UGC2.Instance.bidDir[1];
                }
                if (UGC2.Instance.gameDir == "Downtown") {
                    NoTrumpDownSort (1);
                    NoTrumpDownSort (2);
                    NoTrumpDownSort (3);
                    NoTrumpDownSort (4);
                } else if (UGC2.Instance.gameDir == "Uptown") {
                    NoTrumpUpSort (1);
                    NoTrumpUpSort (2);
                    NoTrumpUpSort (3);
                    NoTrumpUpSort (4);
                }
            } else {
                // With a trump suit, seat 2 chooses it and the hand order is updated through
                // changeSortInt.
                ChooseTrump (UGC2.Instance.player2);
                changeSortInt ();
            }

            // Shows the direction icon on the table and re-sorts seat 3's hand for the mode.
            if (UGC2.Instance.gameDir == "Uptown") {
                table.transform.GetChild (2).GetComponent<SpriteRenderer> ().sprite = table.GetComponent<Table> ().upDown[0];
                table.transform.GetChild (2).gameObject.SetActive (true);
                if (UGC2.Instance.isNoTrump) {
                    NoTrumpUpSort (3);
                } else {
                    UptownSort (3);
                }
            } else if (UGC2.Instance.gameDir == "Downtown") {
                table.transform.GetChild (2).GetComponent<SpriteRenderer> ().sprite = table.GetComponent<Table> ().upDown[1];
                table.transform.GetChild (2).gameObject.SetActive (true);
                if (UGC2.Instance.isNoTrump) {
                    NoTrumpDownSort (3);
                } else {
                    DowntownSort (3);
                }
            }

            yield return new WaitForSeconds (1f);

            // Seat 2 uses its own kitty animation clip, and the same one-second spacing before the
            // discard.
            deckAnim.GetComponent<Animator> ().Play ("kitty deal2"); //kitty animation

            yield return new WaitForSeconds (1f);
            DiscardCards (UGC2.Instance.gameDir, UGC2.Instance.player2, 2);

            yield return new WaitForSeconds (0.5f);
            deck.GetComponent<Animator> ().Play ("kitty end2");

            yield return new WaitForSeconds (1f);
            // If seat 2 has fewer than one book, one is added, the same as seat 1.
            if (players[1].GetComponent<Player2> ().books < 1) {
                players[1].GetComponent<Player2> ().books++;
            }
            deck.SetActive(false);
            // Waits for seat 2's first card to finish before moving on.
            yield return StartCoroutine (CardThrow (UGC2.Instance.player2, 2, "Red"));
            // Here ElAlir runs before the exitIn flags switch to the game phase, the reverse of
            // seat 1's order.
            ElAlir ();
            exitInGame = true;
            exitInBidding = false;
            exitInDiscard = false;
            // Clearing chooseTrump and setting play send seat 2's later turns to the play branch.
            UGC2.Instance.chooseTrump = false;
            UGC2.Instance.play = true;
        } else if (UGC2.Instance.turn == 2 && UGC2.Instance.play) {
            exitInGame = true;
            exitInBidding = false;
            exitInDiscard = false;
            yield return StartCoroutine (CardThrow (UGC2.Instance.player2, 2, "Red"));
            ElAlir ();
        }
    }
}
