/*
 * Picks and plays one card for a seat in a trick-taking card game. The choice is driven by shared
 * round state on UGC2.Instance (game direction, trump suit, no-trump flag, the trick's throw list
 * and its first card) and by elAlir, which holds the card to beat and its team. CardThrow is the
 * coroutine entry point: it leads at random when the trick has no first card, asks
 * PartnereUygunKartBul for a card when elAlir's team is its own, and otherwise tries to beat
 * elAlir's card through Control or falls back to following suit, trumps, jokers or
 * findMostSuitable. Under "Uptown", value (value3 in no-trump) is compared and higher beats; under
 * "Downtown", value2 (value4) is compared and lower beats. Plays made directly here append a
 * UGC2.throwCard record and remove the card from the hand list passed in; the rest go through
 * kartAt with a hand index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Stores;
using UnityEngine.Purchasing;
using UI = UnityEngine.UI;
public partial class GameController : MonoBehaviour
{
    /// <summary>
    /// Coroutine that makes one play for seat turn from hand player on side team, then calls
    /// cardThrow.Play and waits for the next fixed update. The branches are tried in order: lead,
    /// partner holding the trick, then beat or follow. Each branch yields one frame after its
    /// throw, except the last fallback.
    /// </summary>
    IEnumerator CardThrow(List<GameObject> player, int turn, string team)
    {
        // The half-second pause comes before any state is read, so the throw list and elAlir are
        // sampled after the delay.
        yield return new WaitForSeconds(0.5f);
        string dir = UGC2.Instance.gameDir;
        // Either condition starts a fresh lead. For example, in no-trump a joker lead leaves
        // firstThrowCard null, so the next seat also enters this branch with a non-empty
        // ThrowCards and picks at random too.
        if (UGC2.Instance.ThrowCards.Count == 0 || UGC2.Instance.firstThrowCard == null)
        {
            // Random.Range with int bounds excludes the upper bound, so rand is a valid index for
            // a non-empty hand.
            int rand = Random.Range(0, player.Count);
            GameObject thrown = null;
            UGC2.throwCard throwCard = new UGC2.throwCard();
            throwCard.team = team;
            throwCard.player = turn;
            // Each seat case clones the chosen hand card at that seat's start point at scale 10
            // and calls CardHasSailed on its LayerSorting. It then tweens position, scale and
            // rotation to the seat's table spot over 0.5 seconds and keeps the clone in that
            // seat's ThrownCardsPlayer list. Only turns 1, 2 and 4 have a case; any other value
            // leaves thrown null.
            switch (turn)
            {
                case 1:
                    thrown = Instantiate(player[rand], new Vector3(17f, 407f, 0f), Quaternion.Euler(0f, 0f, 0f));
                    thrown.transform.localScale = new Vector3(10f, 10f, 0f);
                    thrown.GetComponent<UI.Extensions.LayerSorting>().CardHasSailed();
                    iTween.MoveTo(thrown, new Vector3(17f, 261f, 304f), .5f);
                    iTween.ScaleTo(thrown, new Vector3(42f, 42f, .2999999f), .5f);
                    iTween.RotateTo(thrown, new Vector3(-45, 0, -187.4f), .5f);
                    ThrownCardsPlayer1.Add(thrown);
                    break;
                case 2:
                    thrown = Instantiate(player[rand], new Vector3(764f, 102f, 0f), Quaternion.Euler(0f, 0f, 0f));
                    thrown.transform.localScale = new Vector3(10f, 10f, 0f);
                    thrown.GetComponent<UI.Extensions.LayerSorting>().CardHasSailed();
                    iTween.MoveTo(thrown, new Vector3(183f, 164f, 176f), .5f);
                    iTween.ScaleTo(thrown, new Vector3(44f, 43f, .2999999f), .5f);
                    iTween.RotateTo(thrown, new Vector3(36.6f, 0, 97.2f), .5f);
                    ThrownCardsPlayer2.Add(thrown);
                    break;
                case 4:
                    thrown = Instantiate(player[rand], new Vector3(-774f, 102f, 0f), Quaternion.Euler(0f, 0f, 0f));
                    thrown.transform.localScale = new Vector3(10f, 10f, 0f);
                    thrown.GetComponent<UI.Extensions.LayerSorting>().CardHasSailed();
                    iTween.MoveTo(thrown, new Vector3(-159f, 167f, -78f), .5f);
                    iTween.ScaleTo(thrown, new Vector3(44f, 43f, .2999999f), .5f);
                    iTween.RotateTo(thrown, new Vector3(36.6f, 0, -95.34f), .5f);
                    ThrownCardsPlayer4.Add(thrown);
                    break;
            }
            // The trick record holds the clone, while firstThrowCard below holds the hand entry
            // itself, so later suit checks against the led card read the hand object rather than
            // the clone.
            throwCard.card = thrown;
            // The led card becomes firstThrowCard unless the game is no-trump and the card is a
            // joker.
            if ((UGC2.Instance.isNoTrump && player[rand].GetComponent<UI.Extensions.CardTouch>().suit != "joker") || !UGC2.Instance.isNoTrump) { 
	            UGC2.Instance.firstThrowCard = player[rand];
	        }
            UGC2.Instance.ThrowCards.Add(throwCard);
            // The card is removed by index only after the record is built, because player[rand] is
            // still read on the lines above.
            player.RemoveAt(rand);
            // Yielding 0 resumes the coroutine on the next frame.
            yield return 0;
        }
        else if (PartneriAliyorMu(player, team))
        {
            GameObject thrown = null;
            // The returned card is a hand entry, so it is cloned for display here and then taken
            // out of the hand by matching its fields below.
            GameObject card = PartnereUygunKartBul(player);
            switch (turn)
            {
                case 1:
                    thrown = Instantiate(card, new Vector3(17f, 407f, 0f), Quaternion.Euler(0f, 0f, 0f));
                    thrown.transform.localScale = new Vector3(10f, 10f, 0f);
                    thrown.GetComponent<UI.Extensions.LayerSorting>().CardHasSailed();
                    iTween.MoveTo(thrown, new Vector3(17f, 261f, 304f), .5f);
                    iTween.ScaleTo(thrown, new Vector3(42f, 42f, .2999999f), .5f);
                    iTween.RotateTo(thrown, new Vector3(-45, 0, -187.4f), .5f);
                    ThrownCardsPlayer1.Add(thrown);
                    break;
                case 2:
                    thrown = Instantiate(card, new Vector3(764f, 102f, 0f), Quaternion.Euler(0f, 0f, 0f));
                    thrown.transform.localScale = new Vector3(10f, 10f, 0f);
                    thrown.GetComponent<UI.Extensions.LayerSorting>().CardHasSailed();
                    iTween.MoveTo(thrown, new Vector3(183f, 164f, 176f), .5f);
                    iTween.ScaleTo(thrown, new Vector3(44f, 43f, .2999999f), .5f);
                    iTween.RotateTo(thrown, new Vector3(36.6f, 0, 97.2f), .5f);
                    ThrownCardsPlayer2.Add(thrown);
                    break;
                case 4:
                    thrown = Instantiate(card, new Vector3(-774f, 102f, 0f), Quaternion.Euler(0f, 0f, 0f));
                    thrown.transform.localScale = new Vector3(10f, 10f, 0f);
                    thrown.GetComponent<UI.Extensions.LayerSorting>().CardHasSailed();
                    iTween.MoveTo(thrown, new Vector3(-159f, 167f, -78f), .5f);
                    iTween.ScaleTo(thrown, new Vector3(44f, 43f, .2999999f), .5f);
                    iTween.RotateTo(thrown, new Vector3(36.6f, 0, -95.34f), .5f);
                    ThrownCardsPlayer4.Add(thrown);
                    break;
            }
            // The record is built after the switch because it needs the clone.
            UGC2.throwCard throwCard = new UGC2.throwCard();
            throwCard.card = thrown;
            throwCard.team = team;
            throwCard.player = turn;
            UGC2.Instance.ThrowCards.Add(throwCard);
            // Removes the first hand card whose suit string and value equal the chosen card's.
            // Since the chosen card came from this hand, a match is found and exactly one entry
            // leaves it.
            for (int i = 0; i < player.Count; i++)
            {
                if (string.Compare(player[i].GetComponent<UI.Extensions.CardTouch>().suit, card.GetComponent<UI.Extensions.CardTouch>().suit) == 0 && player[i].GetComponent<UI.Extensions.CardTouch>().value == card.GetComponent<UI.Extensions.CardTouch>().value)
                {
                    player.RemoveAt(i);
                    break;
                }
            }
            yield return 0;
        }
        else
        {
            GameObject lastThrow = UGC2.Instance.ThrowCards[UGC2.Instance.ThrowCards.Count - 1].card;
            // firstThrow is the hand object that was stored when the trick was led.
            GameObject firstThrow = UGC2.Instance.firstThrowCard;
            if (ControlSuit(player))
            {
                // Control returns a GameObject, and a Unity object converts to false when null, so
                // this tests whether any card beats elAlir's. It is called again on the next line
                // with unchanged state and returns the same card.
                if (Control(dir, player))
                {
                    GameObject thrown = null;
                    GameObject card = Control(dir, player);
                    switch (turn)
                    {
                        case 1:
                            thrown = Instantiate(card, new Vector3(17f, 407f, 0f), Quaternion.Euler(0f, 0f, 0f));
                            thrown.transform.localScale = new Vector3(10f, 10f, 0f);
                            thrown.GetComponent<UI.Extensions.LayerSorting>().CardHasSailed();
                            iTween.MoveTo(thrown, new Vector3(17f, 261f, 304f), .5f);
                            iTween.ScaleTo(thrown, new Vector3(42f, 42f, .30f), .5f);
                            iTween.RotateTo(thrown, new Vector3(-45, 0, -187.4f), .5f);
                            ThrownCardsPlayer1.Add(thrown);
                            break;
                        case 2:
                            thrown = Instantiate(card, new Vector3(764f, 102f, 0f), Quaternion.Euler(0f, 0f, 0f));
                            thrown.transform.localScale = new Vector3(10f, 10f, 0f);
                            thrown.GetComponent<UI.Extensions.LayerSorting>().CardHasSailed();
                            iTween.MoveTo(thrown, new Vector3(183f, 164f, 176f), .5f);
                            iTween.ScaleTo(thrown, new Vector3(44f, 43f, .30f), .5f);
                            iTween.RotateTo(thrown, new Vector3(36.6f, 0, 97.2f), .5f);
                            ThrownCardsPlayer2.Add(thrown);
                            break;
                        case 4:
                            thrown = Instantiate(card, new Vector3(-774f, 102f, 0f), Quaternion.Euler(0f, 0f, 0f));
                            thrown.transform.localScale = new Vector3(10f, 10f, 0f);
                            thrown.GetComponent<UI.Extensions.LayerSorting>().CardHasSailed();
                            iTween.MoveTo(thrown, new Vector3(-159f, 167f, -78f), .5f);
                            iTween.ScaleTo(thrown, new Vector3(44f, 43f, .30f), .5f);
                            iTween.RotateTo(thrown, new Vector3(36.6f, 0, -95.34f), .5f);
                            ThrownCardsPlayer4.Add(thrown);
                            break;
                    }
                    UGC2.throwCard throwCard = new UGC2.throwCard();
                    throwCard.card = thrown;
                    throwCard.team = team;
                    throwCard.player = turn;
                    UGC2.Instance.ThrowCards.Add(throwCard);
                    // This is the same suit-and-value removal as in the partner branch.
                    for (int i = 0; i < player.Count; i++)
                    {
                        if (string.Compare(player[i].GetComponent<UI.Extensions.CardTouch>().suit, card.GetComponent<UI.Extensions.CardTouch>().suit) == 0 && player[i].GetComponent<UI.Extensions.CardTouch>().value == card.GetComponent<UI.Extensions.CardTouch>().value)
                        {
                            player.RemoveAt(i);
                            break;
                        }
                    }
                    yield return 0;
                }
                else
                {
                    // No card beats elAlir's, so this throws the first card that follows the lead.
                    // After a joker lead, any trump or joker qualifies; otherwise only the led
                    // suit does.
                    for (int i = 0; i < player.Count; i++)
                    {
                        if (firstThrow.GetComponent<UI.Extensions.CardTouch>().suit == "joker")
                        {
                            if (player[i].GetComponent<UI.Extensions.CardTouch>().suit == UGC2.Instance.trump || player[i].GetComponent<UI.Extensions.CardTouch>().suit == "joker")
                            {
                                kartAt(turn, player, i, team);

                                // The break runs after the coroutine resumes, stopping the scan so
                                // that only one card is thrown.
                                yield return 0;
                                break;
                            }

                        }
                        else if (player[i].GetComponent<UI.Extensions.CardTouch>().suit == firstThrow.GetComponent<UI.Extensions.CardTouch>().suit)
                        {
                            kartAt(turn, player, i, team);
                            yield return 0;
                            break;
                        }
                    }


                }
            }
            else if (UGC2.Instance.isNoTrump)
            {
                // Reached when ControlSuit is false in a no-trump game. With no trump to fall back
                // on, findMostSuitable chooses from the whole hand by direction.
                kartAt(turn, player, findMostSuitable(dir, player), team);
                yield return 0;
            }
            else if (ControlTrump(player))
            {
                // When elAlir's card is neither trump nor joker, the smallest trump from
                // findSmallestTrump is thrown to take it.
                if (elAlir.card.GetComponent<UI.Extensions.CardTouch>().suit != UGC2.Instance.trump && elAlir.card.GetComponent<UI.Extensions.CardTouch>().suit != "joker")
                {
                    kartAt(turn, player, findSmallestTrump(player), team);
                    yield return 0;
                }
                else
                {
                    // Here elAlir holds a trump or joker, so the scan looks for a trump that beats
                    // it.
                    for (int i = 0; i < player.Count; i++)
                    {
                        if (dir == "Uptown")
                        {
                            // Cards are taken in hand order, so this gives the first higher trump
                            // found, not the smallest one. If no trump in the hand is higher, the
                            // else-if throws the smallest trump once the last card is reached.
                            if (player[i].GetComponent<UI.Extensions.CardTouch>().suit == UGC2.Instance.trump && player[i].GetComponent<UI.Extensions.CardTouch>().value > elAlir.card.GetComponent<UI.Extensions.CardTouch>().value)
                            {
                                kartAt(turn, player, i, team);
                                yield return 0;
                                break;
                            }
                            else if (i == player.Count - 1)
                            {
                                kartAt(turn, player, findSmallestTrump(player), team);
                                yield return 0;
                                break;
                            }
                        }
                        else if (dir == "Downtown")
                        {
                            // This mirrors the Uptown test for Downtown: value2 is compared, and a
                            // lower number beats elAlir's card. The same last-index fallback to
                            // the smallest trump applies.
                            if (player[i].GetComponent<UI.Extensions.CardTouch>().suit == UGC2.Instance.trump && player[i].GetComponent<UI.Extensions.CardTouch>().value2 < elAlir.card.GetComponent<UI.Extensions.CardTouch>().value2)
                            {
                                kartAt(turn, player, i, team);
                                yield return 0;
                                break;
                            }
                            else if (i == player.Count - 1)
                            {
                                kartAt(turn, player, findSmallestTrump(player), team);
                                yield return 0;
                                break;
                            }
                        }
                    }

                }
            }
            else if (ControlJoker(player))
            {
                // With no led-suit card and no trump, the first joker in hand order is thrown.
                for (int i = 0; i < player.Count; i++)
                {
                    if (player[i].GetComponent<UI.Extensions.CardTouch>().suit == "joker")
                    {
                        kartAt(turn, player, i, team);
                        yield return 0;
                        break;
                    }
                }
            }
            else
            {
                // This is the last fallback: findMostSuitable picks by direction, and no frame is
                // yielded before cardThrow.Play.
                kartAt(turn, player, findMostSuitable(dir, player), team);
            }
        }

        // This runs after every branch, including the one whose follow-suit scan may find no card
        // to throw.
        cardThrow.Play();
        // The coroutine ends after the next physics step.
        yield return new WaitForFixedUpdate();
    }

    /// <summary>
    /// Chooses the hand card to throw while the own team holds the trick. When ControlSuit is true,
    /// it gathers the cards that follow the lead and reduces them pairwise to one. Otherwise it
    /// prefers a non-trump, non-joker card via findMostSuitable, then the smallest trump, then the
    /// first joker, then findMostSuitable over the whole hand.
    /// </summary>
    GameObject PartnereUygunKartBul(List<GameObject> player)
    {
        string dir = UGC2.Instance.gameDir;
        if (ControlSuit(player))
        {
            List<GameObject> bulunanKarts = new List<GameObject>();
            for (int i = 0; i < player.Count; i++)
            {
                if (!UGC2.Instance.isNoTrump)
                {
                    // In trump games, a trump or joker lead is followed by any trump or joker. The
                    // continue keeps such a card from also being added by the suit test below.
                    if (UGC2.Instance.firstThrowCard.GetComponent<UI.Extensions.CardTouch>().suit == "joker" || UGC2.Instance.firstThrowCard.GetComponent<UI.Extensions.CardTouch>().suit == UGC2.Instance.trump)
                    {
                        if (player[i].GetComponent<UI.Extensions.CardTouch>().suit == UGC2.Instance.trump || player[i].GetComponent<UI.Extensions.CardTouch>().suit == "joker")
                        {
                            bulunanKarts.Add(player[i]);
                            continue;
                        }
                    }
                }
                // This is a plain suit match, and in no-trump games it is the only rule applied.
                if (player[i].GetComponent<UI.Extensions.CardTouch>().suit == UGC2.Instance.firstThrowCard.GetComponent<UI.Extensions.CardTouch>().suit)
                {
                    bulunanKarts.Add(player[i]);
                }
            }
            // Each pass compares the first two candidates and drops one until a single card is
            // left. Uptown keeps the lower value: [7, 3, 9] drops 7, giving [3, 9], then drops 9,
            // leaving [3]. Downtown keeps the higher value2, and on a tie the earlier card stays.
            // No-trump uses value3 and value4 the same way.
            while (bulunanKarts.Count > 1)
            {
                if (UGC2.Instance.isNoTrump)
                {
                    if (dir == "Uptown")
                    {
                        if (bulunanKarts[0].GetComponent<UI.Extensions.CardTouch>().value3 > bulunanKarts[1].GetComponent<UI.Extensions.CardTouch>().value3)
                            bulunanKarts.RemoveAt(0);
                        else
                            bulunanKarts.RemoveAt(1);
                    }
                    else if (dir == "Downtown")
                    {
                        if (bulunanKarts[0].GetComponent<UI.Extensions.CardTouch>().value4 < bulunanKarts[1].GetComponent<UI.Extensions.CardTouch>().value4)
                            bulunanKarts.RemoveAt(0);
                        else
                            bulunanKarts.RemoveAt(1);
                    }
                }
                else if (dir == "Uptown")
                {
                    if (bulunanKarts[0].GetComponent<UI.Extensions.CardTouch>().value > bulunanKarts[1].GetComponent<UI.Extensions.CardTouch>().value)
                        bulunanKarts.RemoveAt(0);
                    else
                        bulunanKarts.RemoveAt(1);
                }
                else if (dir == "Downtown")
                {
                    if (bulunanKarts[0].GetComponent<UI.Extensions.CardTouch>().value2 < bulunanKarts[1].GetComponent<UI.Extensions.CardTouch>().value2)
                        bulunanKarts.RemoveAt(0);
                    else
                        bulunanKarts.RemoveAt(1);
                }
            }
            // This requires the filter to have matched at least one card; with none, indexing [0]
            // throws.
            return bulunanKarts[0];
        }
        else
        {

            // Without the led suit, this collects the cards that are neither trump nor joker.
            List<GameObject> bulunanKarts = new List<GameObject>();
            for (int i = 0; i < player.Count; i++)
            {
                if (player[i].GetComponent<UI.Extensions.CardTouch>().suit != UGC2.Instance.trump && player[i].GetComponent<UI.Extensions.CardTouch>().suit != "joker")
                {
                    bulunanKarts.Add(player[i]);
                }
            }
            // findMostSuitable runs on the filtered list, so its index points into bulunanKarts,
            // not into player.
            if (bulunanKarts.Count != 0)
                return bulunanKarts[findMostSuitable(dir, bulunanKarts)];
            else
            {
                // Only trumps and jokers remain, so the smallest trump is preferred, then the
                // first joker.
                if (ControlTrump(player))
                {
                    return (player[findSmallestTrump(player)]);
                }
                else if (ControlJoker(player))
                {
                    for (int i = 0; i < player.Count; i++)
                    {
                        if (player[i].GetComponent<UI.Extensions.CardTouch>().suit == "joker")
                        {
                            return (player[i]);
                        }
                    }
                }
                else
                {
                    return (player[findMostSuitable(dir, player)]);
                }
            }
        }
        // Reached only when the joker branch's loop finds no card whose suit is "joker".
        return null;
    }

    /// <summary>
    /// Returns true when elAlir's team string equals team, meaning the side about to play already
    /// holds the card to beat.
    /// </summary>
    bool PartneriAliyorMu(List<GameObject> playerHand, string team)
    {
        if (elAlir.team == team)
            return true;
        return false;
    }
    /// <summary>
    /// Scans the hand in order and returns the first card that beats elAlir's card. It returns null
    /// when none does, or when dir is neither "Uptown" nor "Downtown". The result is the first such
    /// card, not the lowest: with hearts led, elAlir on hearts 7 and a hand of hearts 5, 11 and 9
    /// under Uptown, hearts 11 is returned.
    /// </summary>
    GameObject Control(string dir, List<GameObject> player)
    {
        for (int i = 0; i < player.Count; i++)
        {
            // In no-trump games, the card must be in both the led suit and elAlir's suit. It must
            // beat elAlir's card on value3 (Uptown, higher) or value4 (Downtown, lower).
            if (UGC2.Instance.isNoTrump)
            {
                if (dir == "Uptown")
                {
                    if (player[i].GetComponent<UI.Extensions.CardTouch>().suit == UGC2.Instance.firstThrowCard.GetComponent<UI.Extensions.CardTouch>().suit && player[i].GetComponent<UI.Extensions.CardTouch>().suit == elAlir.card.GetComponent<UI.Extensions.CardTouch>().suit && player[i].GetComponent<UI.Extensions.CardTouch>().value3 > elAlir.card.GetComponent<UI.Extensions.CardTouch>().value3)
                    {
                        return player[i];
                    }
                }
                else if (dir == "Downtown")
                {
                    if (player[i].GetComponent<UI.Extensions.CardTouch>().suit == UGC2.Instance.firstThrowCard.GetComponent<UI.Extensions.CardTouch>().suit && player[i].GetComponent<UI.Extensions.CardTouch>().suit == elAlir.card.GetComponent<UI.Extensions.CardTouch>().suit && player[i].GetComponent<UI.Extensions.CardTouch>().value4 < elAlir.card.GetComponent<UI.Extensions.CardTouch>().value4)
                    {
                        return player[i];
                    }
                }
            }
            else if (UGC2.Instance.firstThrowCard.GetComponent<UI.Extensions.CardTouch>().suit == "joker" || UGC2.Instance.firstThrowCard.GetComponent<UI.Extensions.CardTouch>().suit == UGC2.Instance.trump)
            {
                // After a trump or joker lead in a trump game, any trump or joker can beat
                // elAlir's card. It is compared on value or value2, with no suit match to elAlir
                // required.
                if (dir == "Uptown")
                {
                    if (player[i].GetComponent<UI.Extensions.CardTouch>().suit == UGC2.Instance.trump || player[i].GetComponent<UI.Extensions.CardTouch>().suit == "joker")
                    {
                        if (player[i].GetComponent<UI.Extensions.CardTouch>().value > elAlir.card.GetComponent<UI.Extensions.CardTouch>().value)
                        {
                            return player[i];
                        }
                    }
                }
                else if (dir == "Downtown")
                {
                    if (player[i].GetComponent<UI.Extensions.CardTouch>().suit == UGC2.Instance.trump || player[i].GetComponent<UI.Extensions.CardTouch>().suit == "joker")
                    {
                        if (player[i].GetComponent<UI.Extensions.CardTouch>().value2 < elAlir.card.GetComponent<UI.Extensions.CardTouch>().value2)
                        {
                            return player[i];
                        }
                    }
                }
            }
            else
            {
                // On a plain lead in a trump game, the card must match both the led suit and
                // elAlir's suit. So once elAlir's card is a trump, no card passes and null comes
                // back, which sends CardThrow to its follow-suit loop.
                if (dir == "Uptown")
                {
                    if (player[i].GetComponent<UI.Extensions.CardTouch>().suit == UGC2.Instance.firstThrowCard.GetComponent<UI.Extensions.CardTouch>().suit && player[i].GetComponent<UI.Extensions.CardTouch>().suit == elAlir.card.GetComponent<UI.Extensions.CardTouch>().suit && player[i].GetComponent<UI.Extensions.CardTouch>().value > elAlir.card.GetComponent<UI.Extensions.CardTouch>().value)
                    {
                        return player[i];
                    }
                }
                else if (dir == "Downtown")
                {
                    if (player[i].GetComponent<UI.Extensions.CardTouch>().suit == UGC2.Instance.firstThrowCard.GetComponent<UI.Extensions.CardTouch>().suit && player[i].GetComponent<UI.Extensions.CardTouch>().suit == elAlir.card.GetComponent<UI.Extensions.CardTouch>().suit && player[i].GetComponent<UI.Extensions.CardTouch>().value2 < elAlir.card.GetComponent<UI.Extensions.CardTouch>().value2)
                    {
                        return player[i];
                    }
                }
            }
        }
        // CardThrow reads null as "nothing beats" through Unity's object-to-bool conversion.
        return null;
    }
}
