/*
 * Handles touch input for one card belonging to player 3, in one of two modes chosen each frame
 * from UGC2.Instance.kittyPop and turn. In discard mode, a tap moves the card from its hand
 * (player or kitty) into the first free UGC2 discard slot. A tap on a card already in a slot sends
 * it back to the hand it came from, and that hand is re-sorted. In play mode, a first tap raises
 * the card by 50 units and a second tap on the raised card throws it to the table, adds it to
 * UGC2.Instance.ThrowCards and lays out the rest of the hand. Every card runs this Update for the
 * same touch, so the cards share GameController.flag to let only one of them claim a touch, and
 * UGC2.Instance.upCount to count raised cards; the sort methods rebuild a hand list and then, 0.1
 * s later through Invoke, LayerOrd or LayerOrdPlayer set each card's rest position, render order
 * and tween target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
#pragma warning disable 0618

namespace UnityEngine.UI.Extensions
{
    /// <summary>
    /// Value and suit together identify a card, because hands and slots are searched by those two
    /// fields rather than by object reference.
    /// </summary>
    public class CardTouch : MonoBehaviour
    {

        /// <summary>
        /// Found through the object tagged "controller" in Start; holds both hand lists and the
        /// shared flag that lets one card at a time claim a touch.
        /// </summary>
        GameController gameController;
        GameObject controller;
        /// <summary>
        /// Ascending sort key for UptownSort and for the kitty Sort, and, together with suit, the
        /// card's identity in every hand and slot search.
        /// </summary>
        public int value;
        /// <summary>
        /// Sort key, high to low, for DowntownSort.
        /// </summary>
        public int value2;
        /// <summary>
        /// Sort key, low to high, for NoTrumpUpSort.
        /// </summary>
        public int value3;
        /// <summary>
        /// Sort key, high to low, for NoTrumpDownSort.
        /// </summary>
        public int value4;
        public int cardNum;
        /// <summary>
        /// Taps completed on this card since its last reset; a throw needs at least one, so the
        /// first tap raises the card and the next one throws it.
        /// </summary>
        public int touchCount;
        public int LayerOrder;
        /// <summary>
        /// Orders the suit groups in every sort; it is read from the first card of each group.
        /// </summary>
        public int suitInt;
        public int books;
        public int valueAIup;
        public int valueAIdown;
        public string suit;
        public Vector3 screenPoint;
        public Vector3 offset;
        public Vector3 origin;
        /// <summary>
        /// Resting place in the hand. The card counts as raised at startPos + up * 50, and as
        /// sitting in a slot or still moving anywhere else. Unity's Vector3 == allows a very small
        /// tolerance.
        /// </summary>
        public Vector3 startPos;
        public Vector3 direction;
        public Vector3 lastdir;
        /// <summary>
        /// Set when a tap on this card ends, and cleared when any touch ends without this card
        /// holding the claim, so tapping elsewhere drops the selection.
        /// </summary>
        public bool selected;
        /// <summary>
        /// True while this card holds gameController.flag for the current touch.
        /// </summary>
        public bool istouch;
        /// <summary>
        /// Cleared for every card left in the player hand when one is thrown; in this class only
        /// Start sets it to true.
        /// </summary>
        public bool touchable;
        public bool goDown;
        public bool instantiated;
        public AudioSource cardThrow;

        LayerSorting layersorting;
        BoxCollider2D touchdetector;

        private void Start()
        {
            // The scene must contain objects tagged "Throw sound" and "controller";
            // FindGameObjectWithTag returns null when none exists, and the GetComponent call then
            // throws.
            cardThrow = GameObject.FindGameObjectWithTag("Throw sound").GetComponent<AudioSource>();
            touchCount = 0;
            touchable = true;
            touchdetector = GetComponent<BoxCollider2D>();
            layersorting = GetComponent<LayerSorting>();
            controller = GameObject.FindGameObjectWithTag("controller");
            gameController = controller.GetComponent<GameController>();
            goDown = false;
        }

        /// <summary>
        /// Called by name through Invoke 0.3 s after a discard-mode move, so renaming it breaks
        /// that call with no compile error.
        /// </summary>
        private void releaseFlag()
        {
            gameController.flag = false;
        }

        private void Update()
        {

            // Discard mode runs only when kittyPop is set and it is turn 3; otherwise the
            // play-mode branch below handles the touch.
            if (UGC2.Instance.kittyPop==true && UGC2.Instance.turn==3)
            {
                // Only single-finger input is handled; with two or more touches nothing in this
                // branch runs.
                if (Input.touchCount == 1)
                {
                    Touch touch = Input.touches[0];
                    Vector3 pos = touch.position;
                    // z is the distance in front of the camera at which ScreenToWorldPoint places
                    // the screen point.
                    pos.z = 50.0f;
                    Vector3 realWorldPos = Camera.main.ScreenToWorldPoint(pos);
                    // OverlapPoint returns a single collider, so where cards overlap only the card
                    // it returns can claim the touch. Unlike play mode, this claim does not check
                    // the touch phase.
                    if (touchdetector == Physics2D.OverlapPoint(realWorldPos) && gameController.flag == false)
                    {
                        gameController.flag = true;
                        istouch = true;
                    }

                    // A card leaves a hand only while it rests at startPos, so a card still
                    // tweening after a re-layout ignores taps. A slot must also be free.
                    if (istouch == true && touch.phase == TouchPhase.Began && transform.position == startPos && hasFreeSlot())
                    {
                        List<UGC2.discardCard> slots = UGC2.Instance.discardPos;

                        for (int i = 0; i < slots.Count; i++)
                        {
                            // The first empty slot in list order receives the card.
                            if (slots[i].isEmpty)
                            {
                                slots[i].isEmpty = false;

                                // The player hand is searched first; a card found there is moved
                                // and the kitty is not checked.
                                if (isElem(gameController.playerHand))
                                {
                                    // Finds the card's index by matching value and suit; the
                                    // isElem call just above has confirmed such an entry exists.
                                    int h = 0;
                                    while (true)
                                    {
                                        if (gameController.playerHand[h].GetComponent<CardTouch>().value != value)
                                        {
                                            h++;
                                        }

                                        else if (gameController.playerHand[h].GetComponent<CardTouch>().suit != suit)
                                        {
                                            h++;
                                        }

                                        else
                                        {
                                            break;
                                        }
                                    }

                                    slots[i].card = gameController.playerHand[h];
                                    gameController.playerHand.RemoveAt(h);
                                    slots[i].origin = "player";
                                    // Slot pose: over 0.5 s the card tweens to the slot position,
                                    // scale 45 and zero rotation.
                                    iTween.MoveTo(slots[i].card, slots[i].pos, 0.5f);
                                    iTween.ScaleTo(slots[i].card, new Vector3(45, 45, 0), 0.5f);
                                    iTween.RotateTo(slots[i].card, new Vector3(0, 0, 0), 0.5f);

                                    // The remaining cards take the layout row for the new hand
                                    // size, e.g. with 6 cards left they use handPos[5][0..5]. An
                                    // empty hand skips the loop, so row -1 is never read. Updating
                                    // startPos lets these cards take taps again once their tweens
                                    // end.
                                    for (int j = 0; j < gameController.playerHand.Count; j++)
                                    {
                                        iTween.MoveTo(gameController.playerHand[j], UGC2.Instance.handPos[gameController.playerHand.Count - 1][j], 0.5f);
                                        iTween.RotateTo(gameController.playerHand[j], UGC2.Instance.handRot[gameController.playerHand.Count - 1][j], 0.5f);

                                        gameController.playerHand[j].GetComponent<CardTouch>().startPos = UGC2.Instance.handPos[gameController.playerHand.Count - 1][j];
                                    }

                                }

                                else if (isElem(gameController.kittyHand))
                                {
                                    int k = 0;
                                    while (true)
                                    {
                                        if (gameController.kittyHand[k].GetComponent<CardTouch>().value != value)
                                        {
                                            k++;
                                        }

                                        else if (gameController.kittyHand[k].GetComponent<CardTouch>().suit != suit)
                                        {
                                            k++;
                                        }

                                        else
                                        {
                                            break;
                                        }
                                    }

                                    slots[i].card = gameController.kittyHand[k];
                                    gameController.kittyHand.RemoveAt(k);
                                    // The origin string decides which hand takes the card back
                                    // when it is tapped in its slot.
                                    slots[i].origin = "kitty";

                                    iTween.MoveTo(slots[i].card, slots[i].pos, 0.5f);
                                    iTween.ScaleTo(slots[i].card, new Vector3(45, 45, 0), 0.5f);
                                    iTween.RotateTo(slots[i].card, new Vector3(0, 0, 0), 0.5f);

                                    // Sort reorders the kitty, and 0.1 s later LayerOrd moves the
                                    // remaining kitty cards to their new places and resets their
                                    // startPos.
                                    Sort();
                                }

                                // The slot keeps the hand position the card left from; the return
                                // path below does not read it and zeroes it when the slot is
                                // cleared.
                                slots[i].startPos = startPos;
                                istouch = false;
                                // The delayed release repeats the reset done at the end of this
                                // frame.
                                Invoke("releaseFlag", 0.3f);
                                break;
                            }
                        }
                    }

                    // A card away from startPos is in a slot, unless it is still moving to its
                    // place in a hand.
                    else if (istouch == true && touch.phase == TouchPhase.Began && transform.position != startPos && !isElem(gameController.playerHand) && !isElem(gameController.kittyHand))
                    {
                        // findSlot matches value and suit against each slot's card, so it returns
                        // the slot this card sits in.
                        int slot = findSlot();
                        List<UGC2.discardCard> slots = UGC2.Instance.discardPos;

                        // The origin written when the card entered the slot decides which hand
                        // takes it back.
                        if (slots[slot].origin == "kitty")
                        {
                            // The card is appended to the kitty; Sort then reorders the kitty, and
                            // its delayed LayerOrd tweens the card to its kitty position.
                            gameController.kittyHand.Add(slots[slot].card);

                            Sort();
                            // Clearing all four fields returns the slot to the empty state that
                            // hasFreeSlot and the slot search look for.
                            slots[slot].isEmpty = true;
                            slots[slot].card = null;
                            slots[slot].origin = string.Empty;
                            slots[slot].startPos = new Vector3(0f, 0f, 0f);
                          


                        }

                        else if (slots[slot].origin == "player")
                        {
                            gameController.playerHand.Add(slots[slot].card);

                            // The player hand's order depends on game direction and no-trump. Only
                            // "Uptown" and "Downtown" lead to a sort, and the delayed
                            // LayerOrdPlayer inside each sort is what tweens the returned card
                            // back into the hand.
                            string dir = UGC2.Instance.gameDir;
                            bool noTrump = UGC2.Instance.isNoTrump;

                            if (dir == "Uptown")
                            {
                                if (noTrump)
                                {
                                    NoTrumpUpSort();
                                }
                                else
                                {
                                    UptownSort();
                                }
                            }

                            else if (dir == "Downtown")
                            {
                                if (noTrump)
                                {
                                    NoTrumpDownSort();
                                }
                                else
                                {
                                    DowntownSort();

                                }

                            }


                            slots[slot].isEmpty = true;
                            slots[slot].card = null;
                            slots[slot].origin = string.Empty;
                            slots[slot].startPos = new Vector3(0f, 0f, 0f);

                        }

                        istouch = false;
                        Invoke("releaseFlag", 0.3f);
                    }

                    // Both claims are cleared at the end of every single-touch frame in this mode.
                    // The delayed releaseFlag above then repeats the reset.
                    istouch = false;
                    gameController.flag = false;
                }
            }

            else
            {
                // Play mode needs dealTouch, touchable, exactly one touch and turn 3 all at once.
                if (gameController.dealTouch == true && touchable == true && Input.touchCount == 1 && UGC2.Instance.turn == 3)
                {

                    Touch touch = Input.touches[0];
                    Vector3 pos = touch.position;
                    pos.z = 50.0f;
                    Vector3 realWorldPos = Camera.main.ScreenToWorldPoint(pos);
                    // Only a touch that begins on the card claims it, so a finger slid onto the card
                    // and lifted neither selects nor counts a tap.
                    if (touchdetector == Physics2D.OverlapPoint(realWorldPos) && gameController.flag == false && touchable == true && touch.phase == TouchPhase.Began)
                    {
                        gameController.flag = true;
                        istouch = true;
                    }

                    // Example: with no card up, upCount is 0, so the tapped resting card rises 50
                    // units and upCount becomes 1. Requiring Began means a held finger does not
                    // raise it again.
                    if (UGC2.Instance.upCount < 2 && istouch == true && touch.phase == TouchPhase.Began && transform.position == startPos)
                    {
                        transform.position += Vector3.up * 50;
                        UGC2.Instance.upCount++;
                    }


                    // When a second card rises, upCount reaches 2. Each other raised card, holding
                    // no claim, then drops back, resets its taps and sets upCount to 1, so only
                    // the newest tapped card stays up.
                    if (UGC2.Instance.upCount >= 2 && istouch == false && transform.position == startPos + Vector3.up * 50)
                    {
                        transform.position += Vector3.down * 50;
                        UGC2.Instance.upCount = 1;
                        touchCount = 0;
                    }

                    // Throw test: the first tap raises the card, and its release sets selected and
                    // touchCount to 1. The next touch that begins on the raised card then meets
                    // all four conditions.
                    if (istouch == true && selected == true && touchCount >= 1 && transform.position == startPos + Vector3.up * 50)
                    {

                        // Locks every card in the hand, this one included, against further
                        // play-mode touches.
                        for (int j = 0; j < gameController.playerHand.Count; j++)
                        {
                            gameController.playerHand[j].GetComponent<CardTouch>().touchable = false;
                        }

                        // The card tweens over 0.5 s to a fixed table pose.
                        iTween.MoveTo(gameObject, new Vector3(35, 51, 141), 0.5f);
                        iTween.ScaleTo(gameObject, new Vector3(45, 45, 0.3f), 0.5f);
                        iTween.RotateTo(gameObject, new Vector3(36.5f, 0, 5.1f), 0.5f);
                        // The thrown card was the raised one, so no card remains up.
                        UGC2.Instance.upCount = 0;

                        // Same value-and-suit search as in discard mode; the card must still be in
                        // playerHand here.
                        int i = 0;
                        while (true)
                        {
                            if (gameController.playerHand[i].GetComponent<CardTouch>().value != value)
                            {
                                i++;
                            }

                            else if (gameController.playerHand[i].GetComponent<CardTouch>().suit != suit)
                            {
                                i++;
                            }

                            else
                            {
                                break;
                            }



                        }
                        // Records the throw for player 3 on team "Blue"; ThrownCardsPlayer3 keeps
                        // only the card object.
                        UGC2.throwCard thrownCard = new UGC2.throwCard();
                        thrownCard.card = gameController.playerHand[i];
                        thrownCard.player = 3;
                        thrownCard.team = "Blue";
                        gameController.ThrownCardsPlayer3.Add(thrownCard.card);

                        // The first card of a trick, or the first after a no-trump joker lead, sets
                        // firstThrowCard. In no-trump mode a joker is not recorded as firstThrowCard.
                        if (UGC2.Instance.ThrowCards.Count == 0 || UGC2.Instance.firstThrowCard == null)
                        {
                            if (UGC2.Instance.isNoTrump == true && gameController.playerHand[i].GetComponent<CardTouch>().suit != "joker" || UGC2.Instance.isNoTrump==false)
                            {
                                UGC2.Instance.firstThrowCard = gameController.playerHand[i];
                            }
                        }

                        // Added after the firstThrowCard check, because that check reads Count ==
                        // 0 to detect an empty trick.
                        UGC2.Instance.ThrowCards.Add(thrownCard);



                        // The card is removed only after its GameObject has been stored in thrownCard
                        // and in ThrownCardsPlayer3, because index i is no longer valid once it is
                        // removed.
                        gameController.playerHand.RemoveAt(i);


                        // Re-lays out the rest of the hand with the row for its new size, and
                        // clears every card's tap state so no leftover selection can arm a throw.
                        for (int j = 0; j < gameController.playerHand.Count; j++)
                        {
                            iTween.MoveTo(gameController.playerHand[j], UGC2.Instance.handPos[gameController.playerHand.Count - 1][j], 0.5f);
                            iTween.RotateTo(gameController.playerHand[j], UGC2.Instance.handRot[gameController.playerHand.Count - 1][j], 0.5f);

                            gameController.playerHand[j].GetComponent<CardTouch>().startPos = UGC2.Instance.handPos[gameController.playerHand.Count - 1][j];
                            gameController.playerHand[j].GetComponent<CardTouch>().touchCount = 0;
                            gameController.playerHand[j].GetComponent<CardTouch>().istouch = false;
                            gameController.playerHand[j].GetComponent<CardTouch>().selected = false;
                        }

                        // Layer runs by name 0.3 s later and calls CardHasSailed on this card's
                        // LayerSorting.
                        Invoke("Layer", 0.3f);

                        // The thrown card stays untouchable, and the flag is released at once
                        // rather than through releaseFlag.
                        touchable = false;
                        gameController.flag = false;
                        selected = false;
                        touchCount = 0;
                        cardThrow.Play();

                        UGC2.Instance.kartAt = true;


                    }

                    else if (istouch == false && touch.phase == TouchPhase.Ended)
                    {
                        selected = false;
                        touchCount = 0;
                    }

                    else if (istouch == true && touch.phase == TouchPhase.Ended)
                    {
                        gameController.flag = false;
                        if (!selected)
                        {
                            selected = true;

                        }
                        istouch = false;
                        touchCount++;
                    }
                }
            }
           
                
        }

        /// <summary>
        /// True when any discard slot is empty; an empty slot list gives false.
        /// </summary>
        private bool hasFreeSlot()
        {

            List<UGC2.discardCard> slots = UGC2.Instance.discardPos;

            for (int i = 0; i < slots.Count; i++)
            {
                if (slots[i].isEmpty) { return true; }
            }
            return false;
        }

        /// <summary>
        /// Tests membership by value and suit rather than by reference; each element must carry a
        /// CardTouch.
        /// </summary>
        private bool isElem(List<GameObject> list)
        {
            for(int i=0; i<list.Count; i++)
            {
                if(value==list[i].GetComponent<CardTouch>().value && suit == list[i].GetComponent<CardTouch>().suit)
                {
                    return true;
                }
            }

            return false;

        }

        /// <summary>
        /// Returns the index of the first slot whose card matches this card's value and suit. Slots
        /// holding no card are skipped through Unity's object-to-bool check.
        /// </summary>
        private int findSlot()
        {
            int slot = 0;

            List<UGC2.discardCard> slots = UGC2.Instance.discardPos;
            while(true)
            {
                if(slots[slot].card&&slots[slot].card.GetComponent<CardTouch>().value==value&&slots[slot].card.GetComponent<CardTouch>().suit==suit)
                {
                    break;
                }
                slot++;
            }

            return slot;
        }


        /// <summary>
        /// Groups the kitty by suit, orders the groups by their first card's suitInt, and orders
        /// each group by ascending value. Example: hearts 5, spades 9, hearts 3, with spades
        /// suitInt 1 and hearts 2, gives spades 9, hearts 3, hearts 5. GroupBy keeps first-seen
        /// order and OrderBy is stable, so groups with equal suitInt keep their order.
        /// </summary>
        public void Sort()
        {
            gameController.kittyHand = gameController.kittyHand.GroupBy(card => card.GetComponent<CardTouch>().suit)
                               .OrderBy(g => g.First().GetComponent<CardTouch>().suitInt)
                               .SelectMany(g => g.OrderBy(c => c.GetComponent<CardTouch>().value)).ToList();

            // LayerOrd runs by name 0.1 s later and reads the newly assigned list.
            Invoke("LayerOrd", 0.1f);
        }

        public void DowntownSort()
        {
            // Same grouping as Sort, applied to the player hand, with each suit ordered by value2
            // from high to low; playerHand is replaced by a new list.
            gameController.playerHand = gameController.playerHand.GroupBy(card => card.GetComponent<CardTouch>().suit)
                                .OrderBy(g => g.First().GetComponent<CardTouch>().suitInt)
                                .SelectMany(g => g.OrderByDescending(c => c.GetComponent<CardTouch>().value2)).ToList();

            Invoke("LayerOrdPlayer", 0.1f);
        }

        public void UptownSort()
        {
            // Player hand grouped as in Sort, with ascending value inside each suit.
            gameController.playerHand = gameController.playerHand.GroupBy(card => card.GetComponent<CardTouch>().suit)
                               .OrderBy(g => g.First().GetComponent<CardTouch>().suitInt)
                               .SelectMany(g => g.OrderBy(c => c.GetComponent<CardTouch>().value)).ToList();

            Invoke("LayerOrdPlayer", 0.1f);
        }

        public void NoTrumpDownSort()
        {
            // Player hand grouped by suit, with value4 from high to low inside each suit.
            gameController.playerHand = gameController.playerHand.GroupBy(card => card.GetComponent<CardTouch>().suit)
                                .OrderBy(g => g.First().GetComponent<CardTouch>().suitInt)
                                .SelectMany(g => g.OrderByDescending(c => c.GetComponent<CardTouch>().value4)).ToList();

            Invoke("LayerOrdPlayer", 0.1f);
        }

        public void NoTrumpUpSort()
        {
            // Player hand grouped by suit, with value3 from low to high inside each suit.
            gameController.playerHand = gameController.playerHand.GroupBy(card => card.GetComponent<CardTouch>().suit)
                                .OrderBy(g => g.First().GetComponent<CardTouch>().suitInt)
                                .SelectMany(g => g.OrderBy(c => c.GetComponent<CardTouch>().value3)).ToList();
   
            Invoke("LayerOrdPlayer", 0.1f);
        }


        /// <summary>
        /// For each kitty card by index, sets startPos and tweens position and rotation from the
        /// kittyPos and kittyRot row for the current count, at scale 65. Layers start at 25 and
        /// rise by 3 per card, and a card's parts use lay to lay + 2. Example: card 2 (lay 31) uses
        /// 31 to 33, and card 3 starts at 34, above it.
        /// </summary>
        private void LayerOrd()
        {
            int lay = 25;

            for (int i = 0; i < gameController.kittyHand.Count; i++)
            {

                gameController.kittyHand[i].GetComponent<CardTouch>().startPos = UGC2.Instance.kittyPos[gameController.kittyHand.Count - 1][i];

                // Jokers have a different child layout: six children, each with its own order,
                // where other cards have eight.
                if (gameController.kittyHand[i].GetComponent<CardTouch>().suit == "joker")
                {
                    gameController.kittyHand[i].transform.GetChild(0).GetComponent<Renderer>().sortingOrder = lay + 1;
                    gameController.kittyHand[i].transform.GetChild(1).GetComponent<Renderer>().sortingOrder = lay + 2;
                    gameController.kittyHand[i].transform.GetChild(2).GetComponent<Renderer>().sortingOrder = lay;
                    gameController.kittyHand[i].transform.GetChild(3).GetComponent<Renderer>().sortingOrder = lay;
                    gameController.kittyHand[i].transform.GetChild(4).GetComponent<Renderer>().sortingOrder = lay + 1;
                    gameController.kittyHand[i].transform.GetChild(5).GetComponent<Renderer>().sortingOrder = lay + 1;
                }

                else
                {
                    gameController.kittyHand[i].transform.GetChild(0).GetComponent<Renderer>().sortingOrder = lay + 1; //card face
                    gameController.kittyHand[i].transform.GetChild(1).GetComponent<Renderer>().sortingOrder = lay + 2; //cash grab value
                    gameController.kittyHand[i].transform.GetChild(2).GetComponent<Renderer>().sortingOrder = lay + 1; //cash grab image
                    gameController.kittyHand[i].transform.GetChild(3).GetComponent<Renderer>().sortingOrder = lay + 1; //suit image
                    gameController.kittyHand[i].transform.GetChild(4).GetComponent<Renderer>().sortingOrder = lay; //card back
                    gameController.kittyHand[i].transform.GetChild(5).GetComponent<Renderer>().sortingOrder = lay; //card shine
                    gameController.kittyHand[i].transform.GetChild(6).GetComponent<Renderer>().sortingOrder = lay + 1; //card shadow
                    gameController.kittyHand[i].transform.GetChild(7).GetComponent<Renderer>().sortingOrder = lay + 1; //card border
                }

                iTween.MoveTo(gameController.kittyHand[i], UGC2.Instance.kittyPos[gameController.kittyHand.Count - 1][i], 0.5f);
                iTween.ScaleTo(gameController.kittyHand[i], new Vector3(65, 65, 0), 0.5f);
                iTween.RotateTo(gameController.kittyHand[i], UGC2.Instance.kittyRot[gameController.kittyHand.Count - 1][i], 0.5f);

                lay = lay + 3;
            }
                 
        }


        /// <summary>
        /// Does the same as LayerOrd for the player hand, using the handPos and handRot rows chosen
        /// by hand size. Example: in a 5-card hand the last card gets lay 56, so its parts use 56
        /// to 58.
        /// </summary>
        private void LayerOrdPlayer()
        {
            // Player hand layers start at 44 and go up by 3 for each card, so each card's parts
            // stay above the card before it.
            int lay = 44;

            for (int i = 0; i < gameController.playerHand.Count; i++)
            {

                gameController.playerHand[i].GetComponent<CardTouch>().startPos = UGC2.Instance.handPos[gameController.playerHand.Count - 1][i];

                if (gameController.playerHand[i].GetComponent<CardTouch>().suit == "joker")
                {
                    gameController.playerHand[i].transform.GetChild(0).GetComponent<Renderer>().sortingOrder = lay+1;
                    gameController.playerHand[i].transform.GetChild(1).GetComponent<Renderer>().sortingOrder = lay+2;
                    gameController.playerHand[i].transform.GetChild(2).GetComponent<Renderer>().sortingOrder = lay;
                    gameController.playerHand[i].transform.GetChild(3).GetComponent<Renderer>().sortingOrder = lay;
                    gameController.playerHand[i].transform.GetChild(4).GetComponent<Renderer>().sortingOrder = lay +1;
                    gameController.playerHand[i].transform.GetChild(5).GetComponent<Renderer>().sortingOrder = lay +1;
                }

                else
                {
                    gameController.playerHand[i].transform.GetChild(0).GetComponent<Renderer>().sortingOrder = lay + 1; //card face
                    gameController.playerHand[i].transform.GetChild(1).GetComponent<Renderer>().sortingOrder = lay + 2; //cash grab value
                    gameController.playerHand[i].transform.GetChild(2).GetComponent<Renderer>().sortingOrder = lay + 1; //cash grab image
                    gameController.playerHand[i].transform.GetChild(3).GetComponent<Renderer>().sortingOrder = lay + 1; //suit image
                    gameController.playerHand[i].transform.GetChild(4).GetComponent<Renderer>().sortingOrder = lay ; //card back
                    gameController.playerHand[i].transform.GetChild(5).GetComponent<Renderer>().sortingOrder = lay ; //card shine
                    gameController.playerHand[i].transform.GetChild(6).GetComponent<Renderer>().sortingOrder = lay + 1; //card shadow
                    gameController.playerHand[i].transform.GetChild(7).GetComponent<Renderer>().sortingOrder = lay + 1; //card border
                }

                iTween.MoveTo(gameController.playerHand[i], UGC2.Instance.handPos[gameController.playerHand.Count-1][i], 0.5f);
                iTween.ScaleTo(gameController.playerHand[i], new Vector3(65, 65, 0), 0.5f);
                iTween.RotateTo(gameController.playerHand[i], UGC2.Instance.handRot[gameController.playerHand.Count - 1][i], 0.5f);

                lay = lay + 3;
            }
           
        }

        /// <summary>
        /// Invoked by name after a throw, from Update and from Touch.
        /// </summary>
        private void Layer()
        {
            layersorting.CardHasSailed();
        }

        /// <summary>
        /// Coroutine form of the play-mode tap logic, with these differences. It claims on any
        /// touch phase and then waits 0.01 s, and since Touch is a struct copied before the wait,
        /// later checks see the phase from before it. A throw here always sets firstThrowCard. It
        /// does not lock the other cards, re-lay out the hand or play the sound, and it calls Layer
        /// after 0.5 s.
        /// </summary>
        IEnumerator Touch()
        {

            if (gameController.dealTouch == true && touchable == true && Input.touchCount == 1)
            {

                Touch touch = Input.touches[0];
                Vector3 pos = touch.position;
                pos.z = 50.0f;
                Vector3 realWorldPos = Camera.main.ScreenToWorldPoint(pos);
                if (touchdetector == Physics2D.OverlapPoint(realWorldPos) && gameController.flag == false)
                {
                    gameController.flag = true;
                    istouch = true;
                    yield return new WaitForSeconds(0.01f);
                }

                if (UGC2.Instance.upCount < 2 && istouch == true && touch.phase == TouchPhase.Began && transform.position == startPos)
                {
                    transform.position += Vector3.up * 50;
                    UGC2.Instance.upCount++;
                }

                if (UGC2.Instance.upCount >= 2 && istouch == false && transform.position == startPos + Vector3.up * 50)
                {
                    transform.position += Vector3.down * 50;
                    UGC2.Instance.upCount = 1;
                    touchCount = 0;
                }

                if (istouch == true && selected == true && touchCount >= 1 && transform.position == startPos + Vector3.up * 50)
                {
                    iTween.MoveTo(gameObject, new Vector3(35, 51, 141), 0.5f);
                    iTween.ScaleTo(gameObject, new Vector3(45, 45, 0.3f), 0.5f);
                    iTween.RotateTo(gameObject, new Vector3(36.5f, 0, 5.1f), 0.5f);
                    UGC2.Instance.upCount = 0;

                    int i = 0;
                    while (true)
                    {
                        if (gameController.playerHand[i].GetComponent<CardTouch>().value != value)
                        {
                            i++;
                        }

                        else if (gameController.playerHand[i].GetComponent<CardTouch>().suit != suit)
                        {
                            i++;
                        }

                        else
                        {
                            break;
                        }



                    }
                    UGC2.throwCard thrownCard = new UGC2.throwCard();
                    thrownCard.card = gameController.playerHand[i];
                    thrownCard.player = 3;
                    thrownCard.team = "Blue";
                    UGC2.Instance.ThrowCards.Add(thrownCard); 
                    UGC2.Instance.firstThrowCard = gameController.playerHand[i];
                    gameController.playerHand.RemoveAt(i);
                    Invoke("Layer", 0.5f);
                   
                    touchable = false;
                    gameController.flag = false;
                    selected = false;
                    touchCount = 0;
                    UGC2.Instance.kartAt = true;


                }

                else if (istouch == false && touch.phase == TouchPhase.Ended)
                {
                    selected = false;
                    touchCount = 0;
                }

                else if (istouch == true && touch.phase == TouchPhase.Ended)
                {
                    gameController.flag = false;
                    if (!selected)
                    {
                        selected = true;

                    }
                    istouch = false;
                    touchCount++;
                }
            }
        }
    }
}
