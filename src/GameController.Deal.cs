/*
 * Deals the cards, animates the deal into the local player's hand and the kitty, lays cards out on
 * screen, picks the winning bid, and ranks suits by trump. Deal removes six random cards from
 * mainDeck into the shared UGC2 kitty and splits the next 48 cards among four player lists.
 * CreateHand animates the deal one round at a time and creates visible objects only for player3's
 * cards; SkipDeal stops that coroutine and creates the rest at once. Both then run the same steps:
 * set the turn, call Sort(3), set gameStart and pop, and start GameOn. Each visible card takes a
 * band of three sorting orders, so later cards draw on top of earlier ones.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using System.Linq;

public partial class GameController : MonoBehaviour {

    /// <summary>
    /// Fills UGC2 kitty and player1 to player4 from mainDeck, which must already be in its final
    /// order. Besides the 49-card need for the kitty picks, the deal loop reads indices 0 to 47 of
    /// what remains, so 48 cards must still be in mainDeck after six are removed.
    /// </summary>
    void Deal() {
        int kittyNum = 6;
        int maxIndex = 49;

        //pick kitty cards from randomly
        for (int i = kittyNum; i > 0; i--) {
            maxIndex--;

            // Random.Range with int arguments excludes the upper bound, so with maxIndex at 48 the
            // first pick lands in indices 4 to 48. Indices 0 to 3 are never drawn into the kitty.
            // Each pass lowers the bound by one to match the card just removed, so mainDeck must
            // hold at least 49 cards before the first pick.
            int randomIndex = Random.Range(4, maxIndex + 1);
            UGC2.Instance.kitty.Add(mainDeck[randomIndex]);
            mainDeck.RemoveAt(randomIndex);
        }

        //distribute remaining cards
        for (int i = 0, handIndex = 0; i < 48 && handIndex < 12; handIndex++) {
            // The checks run one after another in a single pass, so each pass gives one card to
            // each player in the order player4, player1, player2, player3. For example, pass 0
            // gives index 0 to player4, 1 to player1, 2 to player2 and 3 to player3, and leaves i
            // at 4.
            if (i % 4 == 0) {
                UGC2.Instance.player4.Add(mainDeck[i]);
                i++;
            }
            if (i % 4 == 1) {
                UGC2.Instance.player1.Add(mainDeck[i]);
                i++;
            }
            if (i % 4 == 2) {
                UGC2.Instance.player2.Add(mainDeck[i]);
                i++;
            }
            if (i % 4 == 3) {
                UGC2.Instance.player3.Add(mainDeck[i]);
                i++;
            }
        }
    }

    /// <summary>
    /// Shuffles the list in place by swapping each slot with a random slot at or after it. An empty
    /// list is left unchanged.
    /// </summary>
    public void Shuffle(List<GameObject> cards) {
        for (int i = 0; i < cards.Count; i++) {
            // The int overload of Random.Range excludes the upper bound, so swapIndex falls in i
            // to Count - 1. The card may swap with itself, which leaves it in place.
            var swapIndex = Random.Range(i, cards.Count);
            GameObject card = cards[swapIndex];
            cards[swapIndex] = cards[i];
            cards[i] = card;
        }
    }

    //dagit
    IEnumerator CreateHand() {
        // Only player3's cards get GameObjects and go into playerHand. The other three seats are
        // shown only by the animator clips.
        List<GameObject> hand = UGC2.Instance.player3;
        // Sorting-order base for the first card. Card i gets orders 21 + 3i to 23 + 3i, so card 0
        // uses 21 to 23 and card 1 uses 24 to 26.
        int order = 21;
        for (int i = 0; i < 12; i++) {
            // Each round plays four deal clips in seat order, Player1 to Player4, with a sound for
            // each. Between clips the animator is sent back to "New State".
            atilacak.GetComponent<Animator>().Play("Player1 deal");
            sound.Play();


            // One round waits about 4 × 0.151 s, so twelve rounds take a little over seven
            // seconds. WaitForSeconds lasts at least one frame, so each 0.001 s wait is in effect
            // one frame.
            yield return new WaitForSeconds(.15f);
            atilacak.GetComponent<Animator>().Play("New State");
            yield return new WaitForSeconds(.001f);
            atilacak.GetComponent<Animator>().Play("Player2 deal");
            sound.Play();


            yield return new WaitForSeconds(.15f);
            atilacak.GetComponent<Animator>().Play("New State");
            yield return new WaitForSeconds(.001f);
            atilacak.GetComponent<Animator>().Play("Player3 deal");
            sound.Play();


            yield return new WaitForSeconds(.15f);
            // The card is created edge-on, at x rotation -90, at a fixed spawn point. It is added
            // to playerHand at once, so a card counts as dealt as soon as it exists. SkipDeal
            // relies on this count.
            GameObject card = Instantiate(hand[i], new Vector3(25f, 70, 0), Quaternion.Euler(-90, 0, 0));
            playerHand.Add(card);
            // handPos and handRot are indexed by hand size minus one, so row 11 holds the slots
            // for a 12-card hand. LayerOrder uses the same rule when the hand shrinks.
            card.GetComponent<CardTouch>().startPos = UGC2.Instance.handPos[11][i];
            card.GetComponent<CardTouch>().instantiated = true;

            iTween.RotateTo(card, new Vector3(0f, 0f, 0f), 10f);

            //fix card layer order
            if (card.GetComponent<CardTouch>().suit == "joker") {
                // Jokers have six renderer children and other cards have eight, so the two
                // branches set different child counts. Within a card, child 1 gets the highest
                // order (order + 2), and the other children get order or order + 1.
                card.transform.GetChild(0).GetComponent<Renderer>().sortingOrder = order + 1; //cardFaceIndex
                card.transform.GetChild(1).GetComponent<Renderer>().sortingOrder = order + 2; //cardIndex
                card.transform.GetChild(2).GetComponent<Renderer>().sortingOrder = order; //cardN
                card.transform.GetChild(3).GetComponent<Renderer>().sortingOrder = order; //cardTIndex
                card.transform.GetChild(4).GetComponent<Renderer>().sortingOrder = order + 1; //cardBIndex
                card.transform.GetChild(5).GetComponent<Renderer>().sortingOrder = order + 1; //cardSIndex
            } else {
                card.transform.GetChild(0).GetComponent<Renderer>().sortingOrder = order + 1; //cardFaceIndex
                card.transform.GetChild(1).GetComponent<Renderer>().sortingOrder = order + 2; //cardIndex
                card.transform.GetChild(2).GetComponent<Renderer>().sortingOrder = order + 1; //cardN
                card.transform.GetChild(3).GetComponent<Renderer>().sortingOrder = order + 1; //cardTIndex
                card.transform.GetChild(4).GetComponent<Renderer>().sortingOrder = order; //cardBIndex
                card.transform.GetChild(5).GetComponent<Renderer>().sortingOrder = order; //cardFIndex
                card.transform.GetChild(6).GetComponent<Renderer>().sortingOrder = order + 1; //cardTFIndex				
                card.transform.GetChild(7).GetComponent<Renderer>().sortingOrder = order + 1; //cardBFIndex
            }
            // The card moves to its slot and grows from a scale of 65 to its own scale over two
            // seconds. The coroutine goes on without waiting, so several cards are in flight at
            // once.
            iTween.MoveTo(card, UGC2.Instance.handPos[11][i], 2f);
            iTween.ScaleFrom(card, new Vector3(65, 65, 0), 2f);
            iTween.RotateTo(card, UGC2.Instance.handRot[11][i], 2f);
            // Moves to the next card's band. This step matches the order + 2 top value, so bands
            // never overlap.
            order += 3;

            atilacak.GetComponent<Animator>().Play("New State");
            yield return new WaitForSeconds(.001f);
            atilacak.GetComponent<Animator>().Play("Player4 deal");
            sound.Play();


            yield return new WaitForSeconds(.15f);
            atilacak.GetComponent<Animator>().Play("New State");
            yield return new WaitForSeconds(.001f);
        }


        // This runs once all twelve rounds are done. The skip control is hidden here, so SkipDeal
        // is no longer reachable from it.
        skip.gameObject.SetActive(false);

        GoogleAnalyticsV3.instance.LogEvent("GamePlay", "DealingHasEnded", string.Empty, 1);

        deckAnim.GetComponent<Animator>().Play("kitty");
        yield return new WaitForSeconds(.25f);
        
        // SkipDeal repeats this hand-off unchanged. Both must set turn, sort player 3 and set
        // gameStart before GameOn starts.
        UGC2.Instance.turn = turnVar;
        Sort(3);
        UGC2.Instance.gameStart = true;
        pop = true;
        StartCoroutine(GameOn());
    }

    /// <summary>
    /// Finishes the deal at once from wherever CreateHand stopped. Cards already in playerHand are
    /// kept, along with their running tweens.
    /// </summary>
    public void SkipDeal() {
        GoogleAnalyticsV3.instance.LogEvent("GamePlay", "DealingSkipped", string.Empty, 1);
        // Stopping by reference stops a coroutine started with the IEnumerator. Stopping by name
        // only stops one started with the string overload, so both calls cover either way of
        // starting it. The coroutine must stop before atilacak is destroyed, because CreateHand
        // calls GetComponent on it at every step.
        StopCoroutine(createHandRoutine);
        StopCoroutine("CreateHand");

        Destroy(atilacak);

        List<GameObject> hand = UGC2.Instance.player3;

        deckAnim.GetComponent<Animator>().Play("kitty");
        int dealtCount = playerHand.Count;
        // Carries on the sorting bands from the last dealt card, whose child 1 holds its order +
        // 2. For example, with three cards dealt, the last card's base is 27 and its child 1 is
        // 29, so order becomes 30, which is 21 + 3 × 3. With none dealt, it starts at 21 as
        // CreateHand does.
        int order = dealtCount > 0 ? playerHand[dealtCount - 1].transform.GetChild(1).GetComponent<Renderer>().sortingOrder + 1 : 21;
        // This loop runs to player3.Count, not a fixed twelve. It still reads handPos row 11, so
        // the hand is assumed to hold twelve cards.
        for (int i = dealtCount; i < UGC2.Instance.player3.Count; i++) {
            // The card is created already at its slot with no rotation. MoveTo and RotateTo then
            // have little to do, and the visible effect comes from ScaleFrom.
            GameObject card = Instantiate(hand[i], UGC2.Instance.handPos[11][i], Quaternion.Euler(0, 0, 0));
            playerHand.Add(card);
            card.GetComponent<CardTouch>().startPos = UGC2.Instance.handPos[11][i];
            //fix card layer order
            if (card.GetComponent<CardTouch>().suit == "joker") {
                card.transform.GetChild(0).GetComponent<Renderer>().sortingOrder = order + 1; //cardFaceIndex
                card.transform.GetChild(1).GetComponent<Renderer>().sortingOrder = order + 2; //cardIndex
                card.transform.GetChild(2).GetComponent<Renderer>().sortingOrder = order; //cardN
                card.transform.GetChild(3).GetComponent<Renderer>().sortingOrder = order; //cardTIndex
                card.transform.GetChild(4).GetComponent<Renderer>().sortingOrder = order + 1; //cardBIndex
                card.transform.GetChild(5).GetComponent<Renderer>().sortingOrder = order + 1; //cardSIndex
            } else {
                card.transform.GetChild(0).GetComponent<Renderer>().sortingOrder = order + 1; //cardFaceIndex
                card.transform.GetChild(1).GetComponent<Renderer>().sortingOrder = order + 2; //cardIndex
                card.transform.GetChild(2).GetComponent<Renderer>().sortingOrder = order + 1; //cardN
                card.transform.GetChild(3).GetComponent<Renderer>().sortingOrder = order + 1; //cardTIndex
                card.transform.GetChild(4).GetComponent<Renderer>().sortingOrder = order; //cardBIndex
                card.transform.GetChild(5).GetComponent<Renderer>().sortingOrder = order; //cardFIndex
                card.transform.GetChild(6).GetComponent<Renderer>().sortingOrder = order + 1; //cardTFIndex				
                card.transform.GetChild(7).GetComponent<Renderer>().sortingOrder = order + 1; //cardBFIndex
            }

            card.GetComponent<CardTouch>().instantiated = true;
            iTween.MoveTo(card, UGC2.Instance.handPos[11][i], 2f);
            iTween.ScaleFrom(card, new Vector3(65, 65, 0), 2f);
            iTween.RotateTo(card, UGC2.Instance.handRot[11][i], 2f);

            order += 3;
        }
        // Unlike CreateHand, this step has no 0.25 s wait and logs no "DealingHasEnded" event.
        skip.gameObject.SetActive(false);
        UGC2.Instance.turn = turnVar;
        Sort(3);
        UGC2.Instance.gameStart = true;
        pop = true;
        StartCoroutine(GameOn());
    }

    /// <summary>
    /// Animates the six kitty cards from below the screen to a staging point, then out to their
    /// kitty slots. It then sorts kittyHand and schedules LayerOrd to lay the cards out again in
    /// sorted order. It reads kitty[0] to kitty[5], so Deal must have filled the kitty first.
    /// </summary>
    IEnumerator KittyCreate() {

        yield return new WaitForSeconds(1f);
        deckAnim.GetComponent<Animator>().Play("kitty deal3");
        yield return new WaitForSeconds(.35f);
        // Starts at 25, so the six cards use orders 25 to 42. LayerOrd later restarts them at 21.
        int order = 25;
        for (int i = 0; i < 6; i++) {
            GameObject card = Instantiate(UGC2.Instance.kitty[i], new Vector3(0f, -346f, 0f), Quaternion.Euler(0, 0, 0));
            // Row 5 of kittyPos and kittyRot is the layout for six cards, using the same
            // count-minus-one rule as handPos.
            card.GetComponent<CardTouch>().startPos = UGC2.Instance.kittyPos[5][i];
            //fix card layer order
            if (card.GetComponent<CardTouch>().suit == "joker") {
                card.transform.GetChild(0).GetComponent<Renderer>().sortingOrder = order + 1; //cardFaceIndex
                card.transform.GetChild(1).GetComponent<Renderer>().sortingOrder = order + 2; //cardIndex
                card.transform.GetChild(2).GetComponent<Renderer>().sortingOrder = order; //cardN
                card.transform.GetChild(3).GetComponent<Renderer>().sortingOrder = order; //cardTIndex
                card.transform.GetChild(4).GetComponent<Renderer>().sortingOrder = order + 1; //cardBIndex
                card.transform.GetChild(5).GetComponent<Renderer>().sortingOrder = order + 1; //cardSIndex
            } else {
                card.transform.GetChild(0).GetComponent<Renderer>().sortingOrder = order + 1; //cardFaceIndex
                card.transform.GetChild(1).GetComponent<Renderer>().sortingOrder = order + 2; //cardIndex
                card.transform.GetChild(2).GetComponent<Renderer>().sortingOrder = order + 1; //cardN
                card.transform.GetChild(3).GetComponent<Renderer>().sortingOrder = order + 1; //cardTIndex
                card.transform.GetChild(4).GetComponent<Renderer>().sortingOrder = order; //cardBIndex
                card.transform.GetChild(5).GetComponent<Renderer>().sortingOrder = order; //cardFIndex
                card.transform.GetChild(6).GetComponent<Renderer>().sortingOrder = order + 1; //cardTFIndex				
                card.transform.GetChild(7).GetComponent<Renderer>().sortingOrder = order + 1; //cardBFIndex
            }

            iTween.MoveTo(card, new Vector3(0f, -130f, 0f), 2f);

            order += 3;

            kittyHand.Add(card);
        }

        yield return new WaitForSeconds(0.5f);
        // After half a second at the staging point, each card tweens to its own slot and scales
        // in.
        for (int i = 0; i < 6; i++) {
            iTween.MoveTo(kittyHand[i], UGC2.Instance.kittyPos[5][i], 2f);
            iTween.ScaleFrom(kittyHand[i], new Vector3(65f, 65f, 0), 2f);
            iTween.RotateTo(kittyHand[i], UGC2.Instance.kittyRot[5][i], 2f);
        }


        yield return new WaitForSeconds(0.5f);
        // Groups cards by suit, orders the groups by the suitInt of each group's first card, and
        // orders each group by value. The suitInt check assumes every card of a suit carries the
        // same suitInt. For example, kupa 5, sinek 2, kupa 3 gives groups kupa [5, 3] and sinek
        // [2]. If sinek has the lower suitInt, the result is sinek 2, kupa 3, kupa 5. OrderBy is
        // stable, so equal values keep their earlier order.
        kittyHand = kittyHand.GroupBy(card => card.GetComponent<CardTouch>().suit).OrderBy(g => g.First().GetComponent<CardTouch>().suitInt).SelectMany(g => g.OrderBy(c => c.GetComponent<CardTouch>().value)).ToList();
        // LayerOrd runs half a second later and moves the cards to match the new list order.
        // kittyPop is set right away and does not wait for it.
        Invoke("LayerOrd", 0.5f);
        UGC2.Instance.kittyPop = true;
    }

    //used for kitty
    void LayerOrd() {
        // Lays out kittyHand by its current list order. Each card gets a slot from the row for the
        // current count and a sorting band starting at 21. An empty list does nothing. It does not
        // scale, so it only slides and turns cards already shown.
        int order = 21;
        for (int i = 0; i < kittyHand.Count; i++) {
            // The row is count minus one, so after a kitty card leaves, for example to 5 cards,
            // row 4 spreads the rest out again. kittyPos must have a row for each size that can
            // occur.
            kittyHand[i].GetComponent<CardTouch>().startPos = UGC2.Instance.kittyPos[kittyHand.Count - 1][i];
            //fix card layer order
            if (kittyHand[i].GetComponent<CardTouch>().suit == "joker") {
                kittyHand[i].transform.GetChild(0).GetComponent<Renderer>().sortingOrder = order + 1; //cardFaceIndex
                kittyHand[i].transform.GetChild(1).GetComponent<Renderer>().sortingOrder = order + 2; //cardIndex
                kittyHand[i].transform.GetChild(2).GetComponent<Renderer>().sortingOrder = order; //cardN
                kittyHand[i].transform.GetChild(3).GetComponent<Renderer>().sortingOrder = order; //cardTIndex
                kittyHand[i].transform.GetChild(4).GetComponent<Renderer>().sortingOrder = order + 1; //cardBIndex
                kittyHand[i].transform.GetChild(5).GetComponent<Renderer>().sortingOrder = order + 1; //cardSIndex
            } else {
                kittyHand[i].transform.GetChild(0).GetComponent<Renderer>().sortingOrder = order + 1; //cardFaceIndex
                kittyHand[i].transform.GetChild(1).GetComponent<Renderer>().sortingOrder = order + 2; //cardIndex
                kittyHand[i].transform.GetChild(2).GetComponent<Renderer>().sortingOrder = order + 1; //cardN
                kittyHand[i].transform.GetChild(3).GetComponent<Renderer>().sortingOrder = order + 1; //cardTIndex
                kittyHand[i].transform.GetChild(4).GetComponent<Renderer>().sortingOrder = order; //cardBIndex
                kittyHand[i].transform.GetChild(5).GetComponent<Renderer>().sortingOrder = order; //cardFIndex
                kittyHand[i].transform.GetChild(6).GetComponent<Renderer>().sortingOrder = order + 1; //cardTFIndex				
                kittyHand[i].transform.GetChild(7).GetComponent<Renderer>().sortingOrder = order + 1; //cardBFIndex
            }

            iTween.MoveTo(kittyHand[i], UGC2.Instance.kittyPos[kittyHand.Count - 1][i], 2f);
            iTween.RotateTo(kittyHand[i], UGC2.Instance.kittyRot[kittyHand.Count - 1][i], 2f);
            order += 3;
        }
    }

    /// <summary>
    /// Re-lays the player's hand after it changes, for example after Sort(3) or when a card leaves.
    /// Each card gets the slot and rotation for the current hand size and a fresh sorting band. An
    /// empty hand does nothing.
    /// </summary>
    void LayerOrder() {
        // The base here is 40, not the 21 used while dealing. A 12-card hand therefore spans
        // orders 40 to 75.
        int order = 40;
        for (int i = 0; i < playerHand.Count; i++) {
            playerHand[i].GetComponent<CardTouch>().startPos = UGC2.Instance.handPos[playerHand.Count - 1][i];

            //fix card layer order
            if (playerHand[i].GetComponent<CardTouch>().suit == "joker") {
                playerHand[i].transform.GetChild(0).GetComponent<Renderer>().sortingOrder = order + 1; //cardFaceIndex
                playerHand[i].transform.GetChild(1).GetComponent<Renderer>().sortingOrder = order + 2; //cardIndex
                playerHand[i].transform.GetChild(2).GetComponent<Renderer>().sortingOrder = order; //cardN
                playerHand[i].transform.GetChild(3).GetComponent<Renderer>().sortingOrder = order; //cardTIndex
                playerHand[i].transform.GetChild(4).GetComponent<Renderer>().sortingOrder = order + 1; //cardBIndex
                playerHand[i].transform.GetChild(5).GetComponent<Renderer>().sortingOrder = order + 1; //cardSIndex
            } else {
                playerHand[i].transform.GetChild(0).GetComponent<Renderer>().sortingOrder = order + 1; //cardFaceIndex
                playerHand[i].transform.GetChild(1).GetComponent<Renderer>().sortingOrder = order + 2; //cardIndex
                playerHand[i].transform.GetChild(2).GetComponent<Renderer>().sortingOrder = order + 1; //cardN
                playerHand[i].transform.GetChild(3).GetComponent<Renderer>().sortingOrder = order + 1; //cardTIndex
                playerHand[i].transform.GetChild(4).GetComponent<Renderer>().sortingOrder = order; //cardBIndex
                playerHand[i].transform.GetChild(5).GetComponent<Renderer>().sortingOrder = order; //cardFIndex
                playerHand[i].transform.GetChild(6).GetComponent<Renderer>().sortingOrder = order + 1; //cardTFIndex				
                playerHand[i].transform.GetChild(7).GetComponent<Renderer>().sortingOrder = order + 1; //cardBFIndex
            }
            iTween.MoveTo(playerHand[i], UGC2.Instance.handPos[playerHand.Count - 1][i], 2f);
            iTween.RotateTo(playerHand[i], UGC2.Instance.handRot[playerHand.Count - 1][i], 2f);
            order += 3;
        }
    }


    /// <summary>
    /// At least one bid that is not "Pass" is required. If every bid is "Pass", the list is empty
    /// and bids[0] throws.
    /// </summary>
    UGC2.tuple DecideBidder() {
        // Keeps the bids in the order of UGC2 bid and drops every entry whose dir is "Pass".
        List<UGC2.tuple> bids = new List<UGC2.tuple>();

        for (int i = 0; i < UGC2.Instance.bid.Count; i++) {
            if (UGC2.Instance.bid[i].dir != "Pass") {
                bids.Add(UGC2.Instance.bid[i]);
            }
        }

        // The first two remaining bids are compared and the lower one is dropped. On equal
        // numbers, a "No Trump" bid beats the other one, and otherwise the earlier bid stands.
        while (bids.Count > 1) {
            // Each pass removes exactly one entry, so the loop ends with one bid. For example, (3,
            // kupa), (4, maca), (4, No Trump) first drops the 3. The two 4s then tie, and No Trump
            // wins.
            if (bids[0].num > bids[1].num) {
                bids.RemoveAt(1);
            } else if (bids[0].num == bids[1].num) {
                if (bids[0].dir == "No Trump") {
                    bids.RemoveAt(1);
                } else if (bids[1].dir == "No Trump") {
                    bids.RemoveAt(0);
                } else {
                    bids.RemoveAt(1);
                }
            } else if (bids[0].num < bids[1].num) {
                bids.RemoveAt(0);
            }
        }
        // This returns the entry taken from UGC2 bid, not a newly built value.
        return bids[0];
    }

    /// <summary>
    /// Sets suitInt on each card in playerHand so that the trump suit is 4 and the other three
    /// suits are 3, 2 and 1 in a fixed order for each trump. Cards whose suit is none of the four
    /// listed keep their suitInt. A trump value other than the four listed changes nothing.
    /// kittyHand is not updated here.
    /// </summary>
    public void changeSortInt() {
        // The four trump checks are separate ifs, but at most one can match a given trump string.
        // Each card is therefore assigned at most once.
        if (UGC2.Instance.trump == "karo") {
            for (int i = 0; i < playerHand.Count; i++) {
                if (playerHand[i].GetComponent<CardTouch>().suit == "karo") {
                    playerHand[i].GetComponent<CardTouch>().suitInt = 4;
                } else if (playerHand[i].GetComponent<CardTouch>().suit == "maca") {
                    playerHand[i].GetComponent<CardTouch>().suitInt = 3;
                } else if (playerHand[i].GetComponent<CardTouch>().suit == "kupa") {
                    playerHand[i].GetComponent<CardTouch>().suitInt = 2;
                } else if (playerHand[i].GetComponent<CardTouch>().suit == "sinek") {
                    playerHand[i].GetComponent<CardTouch>().suitInt = 1;
                }
            }
        }
        if (UGC2.Instance.trump == "kupa") {
            for (int i = 0; i < playerHand.Count; i++) {
                if (playerHand[i].GetComponent<CardTouch>().suit == "kupa") {
                    playerHand[i].GetComponent<CardTouch>().suitInt = 4;
                } else if (playerHand[i].GetComponent<CardTouch>().suit == "maca") {
                    playerHand[i].GetComponent<CardTouch>().suitInt = 3;
                } else if (playerHand[i].GetComponent<CardTouch>().suit == "karo") {
                    playerHand[i].GetComponent<CardTouch>().suitInt = 2;
                } else if (playerHand[i].GetComponent<CardTouch>().suit == "sinek") {
                    playerHand[i].GetComponent<CardTouch>().suitInt = 1;
                }
            }
        }
        if (UGC2.Instance.trump == "maca") {
            for (int i = 0; i < playerHand.Count; i++) {
                if (playerHand[i].GetComponent<CardTouch>().suit == "maca") {
                    playerHand[i].GetComponent<CardTouch>().suitInt = 4;
                } else if (playerHand[i].GetComponent<CardTouch>().suit == "kupa") {
                    playerHand[i].GetComponent<CardTouch>().suitInt = 3;
                } else if (playerHand[i].GetComponent<CardTouch>().suit == "sinek") {
                    playerHand[i].GetComponent<CardTouch>().suitInt = 2;
                } else if (playerHand[i].GetComponent<CardTouch>().suit == "karo") {
                    playerHand[i].GetComponent<CardTouch>().suitInt = 1;
                }
            }
        }
        if (UGC2.Instance.trump == "sinek") {
            for (int i = 0; i < playerHand.Count; i++) {
                if (playerHand[i].GetComponent<CardTouch>().suit == "sinek") {
                    playerHand[i].GetComponent<CardTouch>().suitInt = 4;
                } else if (playerHand[i].GetComponent<CardTouch>().suit == "kupa") {
                    playerHand[i].GetComponent<CardTouch>().suitInt = 3;
                } else if (playerHand[i].GetComponent<CardTouch>().suit == "maca") {
                    playerHand[i].GetComponent<CardTouch>().suitInt = 2;
                } else if (playerHand[i].GetComponent<CardTouch>().suit == "karo") {
                    playerHand[i].GetComponent<CardTouch>().suitInt = 1;
                }
            }
        }
    }
}
