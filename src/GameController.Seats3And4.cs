using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.UI.Extensions;

public partial class GameController : MonoBehaviour
{
    #region Playerlarda Gerçeklenen Olaylar

    /// <summary>
    /// Coroutine for the human seat (seat 3). Exactly one branch runs per call, chosen by phase
    /// flags: gameStart means bidding, chooseTrump means trump or rank selection plus the kitty,
    /// and otherwise it is a normal play turn. Each branch sets exactly one of the exitIn flags so
    /// that only the current phase is marked.
    /// </summary>
    IEnumerator Player3() // User kontrol fonksiyonu
    {
        if (UGC2.Instance.gameStart && UGC2.Instance.turn == 3) // Bidding süreci başlıyor.
        {
            exitInBidding = true;
            exitInDiscard = false;
            exitInGame = false;
            if (UGC2.Instance.lastBidDir != "Pass") // Bir önceki bid pass değilse
            {
                // The bid buttons for levels that can no longer outbid the last bid are greyed out
                // and disabled. A child at the same level stays open unless the last bid was No
                // Trump. For example, after a bid of 5 Uptown, children 1 and 2 are locked and
                // child 3 stays open; after 5 No Trump, child 3 is locked as well.
                switch (UGC2.Instance.lastBidNum)
                {
                    case 3:
                        {
                            if (UGC2.Instance.lastBidDir == "No Trump")
                            {
                                bidSet.transform.GetChild(1).GetComponent<Image>().sprite = active[1];
                                bidSet.transform.GetChild(1).GetComponent<Button>().enabled = false;
                            }
                            break;
                        }
                    case 4:
                        {
                            bidSet.transform.GetChild(1).GetComponent<Image>().sprite = active[1];
                            bidSet.transform.GetChild(1).GetComponent<Button>().enabled = false;
                            if (UGC2.Instance.lastBidDir == "No Trump")
                            {
                                bidSet.transform.GetChild(2).GetComponent<Image>().sprite = active[1];
                                bidSet.transform.GetChild(2).GetComponent<Button>().enabled = false;
                            }
                            break;
                        }
                    case 5:
                        {
                            bidSet.transform.GetChild(1).GetComponent<Image>().sprite = active[1];
                            bidSet.transform.GetChild(1).GetComponent<Button>().enabled = false;
                            bidSet.transform.GetChild(2).GetComponent<Image>().sprite = active[1];
                            bidSet.transform.GetChild(2).GetComponent<Button>().enabled = false;
                            if (UGC2.Instance.lastBidDir == "No Trump")
                            {
                                bidSet.transform.GetChild(3).GetComponent<Image>().sprite = active[1];
                                bidSet.transform.GetChild(3).GetComponent<Button>().enabled = false;
                            }
                            break;
                        }
                    case 6:
                        {
                            bidSet.transform.GetChild(1).GetComponent<Image>().sprite = active[1];
                            bidSet.transform.GetChild(1).GetComponent<Button>().enabled = false;
                            bidSet.transform.GetChild(2).GetComponent<Image>().sprite = active[1];
                            bidSet.transform.GetChild(2).GetComponent<Button>().enabled = false;
                            bidSet.transform.GetChild(3).GetComponent<Image>().sprite = active[1];
                            bidSet.transform.GetChild(3).GetComponent<Button>().enabled = false;
                            if (UGC2.Instance.lastBidDir == "No Trump")
                            {
                                bidSet.transform.GetChild(4).GetComponent<Image>().sprite = active[1];
                                bidSet.transform.GetChild(4).GetComponent<Button>().enabled = false;
                            }
                            break;
                        }
                    case 7:
                        {
                            bidSet.transform.GetChild(1).GetComponent<Image>().sprite = active[1];
                            bidSet.transform.GetChild(1).GetComponent<Button>().enabled = false;
                            bidSet.transform.GetChild(2).GetComponent<Image>().sprite = active[1];
                            bidSet.transform.GetChild(2).GetComponent<Button>().enabled = false;
                            bidSet.transform.GetChild(3).GetComponent<Image>().sprite = active[1];
                            bidSet.transform.GetChild(3).GetComponent<Button>().enabled = false;
                            bidSet.transform.GetChild(4).GetComponent<Image>().sprite = active[1];
                            bidSet.transform.GetChild(4).GetComponent<Button>().enabled = false;
                            if (UGC2.Instance.lastBidDir == "No Trump")
                            {
                                bidSet.transform.GetChild(5).GetComponent<Image>().sprite = active[1];
                                bidSet.transform.GetChild(5).GetComponent<Button>().enabled = false;
                            }
                            break;
                        }
                }
            }
            dark.SetActive(true);
            // When seat 3 is dealer and nobody has bid yet (lastBidNum is 0), child 10 is made
            // non-interactable and its label is dimmed to alpha 77 of 255. The else branch must
            // restore full interactivity and alpha 255, because the button persists between turns.
            if (dealer == 3 && UGC2.Instance.lastBidNum == 0)
            {
                bidSet.transform.GetChild(10).GetComponent<Button>().interactable = false;
                bidSet.transform.GetChild(10).GetChild(0).GetComponent<Text>().color = new Color32(255, 255, 255, 77);
            }
            else
            {
                bidSet.transform.GetChild(10).GetComponent<Button>().interactable = true;
                bidSet.transform.GetChild(10).GetChild(0).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
            }
            bidPop.GetComponent<Animator>().Play("bid_pop_up");
            // The coroutine stays suspended until bidFlag becomes true, so this branch finishes
            // only after the player has bid.
            yield return new WaitUntil(() => bidFlag == true); // Bidding Süreci
            // After the fourth bid is recorded, gameStart is cleared and the next turn falls into
            // the chooseTrump branch.
            if (UGC2.Instance.bid.Count == 4) // Toplam 4 kişilik bir Bidding süreci yaşandıktan sonra.
                UGC2.Instance.gameStart = false;
        }
        else if (UGC2.Instance.chooseTrump && UGC2.Instance.turn == 3) // Bidding süreci bittiği anda Bidding Süreci başlıyor.
        {
            exitInDiscard = true;
            exitInBidding = false;
            exitInGame = false;
            // Cards are locked while the popups run, so nothing can be discarded before the kitty
            // arrives.
            for (int i = 0; i < playerHand.Count; i++) // Eli kontrol
                playerHand[i].GetComponent<CardTouch>().touchable = false;
            // With No Trump, the player must still pick a rank direction. The rankrule popup is
            // expected to overwrite gameDir with "Downtown" or "Uptown", and it is checked again
            // right after the wait.
            if (UGC2.Instance.gameDir == "No Trump") // Gözüne baklanan şey no trump ise.
            {
                dark.SetActive(true);
                bidPop.GetComponent<Animator>().Play("rankrule_pop");
                yield return new WaitUntil(() => rankRule == true);
                if (UGC2.Instance.gameDir == "Downtown") // Kullanıcı bidding ile downtown seçmişse
                {
                    // All four hands are re-sorted, not just seat 3, because the ranking order
                    // changes for everyone.
                    NoTrumpDownSort(1);
                    NoTrumpDownSort(2);
                    NoTrumpDownSort(3);
                    NoTrumpDownSort(4);
                }
                else if (UGC2.Instance.gameDir == "Uptown") // Kullanıcı bidding ile uptown seçmişse
                {
                    NoTrumpUpSort(1);
                    NoTrumpUpSort(2);
                    NoTrumpUpSort(3);
                    NoTrumpUpSort(4);
                }
            }
            else // Kullanıcı bidding ile trump seçmişse.
            {
                dark.SetActive(true);
                bidPop.GetComponent<Animator>().Play("trump_pop"); // Trump sinematik animasyonu oynatıyor.
                yield return new WaitUntil(() => trump == true);
            }
            if (UGC2.Instance.bid.Count == 4)  // Toplam 4 kişilik bir Bidding süreci yaşandıktan sonra.
            {
                // The bid list is emptied only after a complete four-player round, so a partial
                // list is never discarded.
                while (UGC2.Instance.bid.Count > 0)
                {
                    UGC2.Instance.bid.RemoveAt(0); // List siliniyor.
                }
            }
            // The table arrow and the hand sort must match gameDir. Trump games call changeSortInt
            // before the directional sort, while No Trump games use their own sorts.
            if (UGC2.Instance.gameDir == "Uptown") // Uptown ise
            {
                table.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = table.GetComponent<Table>().upDown[0]; // Yeşil arrow geliyor.
                table.transform.GetChild(2).gameObject.SetActive(true);
                if (UGC2.Instance.isNoTrump) // NoTrump ise
                {
                    NoTrumpUpSort(3);
                }
                else // NoTrump değilse
                {
                    changeSortInt();
                    UptownSort(3);
                }
            }
            else if (UGC2.Instance.gameDir == "Downtown") // Downtown ise
            {
                table.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = table.GetComponent<Table>().upDown[1]; // Sarı arrow geliyor.
                table.transform.GetChild(2).gameObject.SetActive(true);
                if (UGC2.Instance.isNoTrump) // NoTrump ise
                {
                    NoTrumpDownSort(3);
                }
                else // NoTrump değilse
                {
                    changeSortInt();
                    DowntownSort(3);
                }
            }
            // KittyCreate runs on its own while this coroutine waits on kittyPop. The discard
            // popup must not open before the kitty cards have reached the hand.
            StartCoroutine(KittyCreate()); // KittyCreate() fonksiyonunu çağırarak desteten 
            //ekstradan verilen kartları, kullanıcının oyuncu ekranına gönderiyor. 
            yield return new WaitUntil(() => UGC2.Instance.kittyPop == true);
            dark.SetActive(true);
            bidPop.GetComponent<Animator>().Play("kitty_pop"); // Kulanıcıya kart yollanacağını bildiren pop up
            kittyDiscard.GetComponent<Animator>().Play("kitty_discard"); // Sinematik animasyon
            // Cards are unlocked only now, so the player can discard only after the kitty arrives.
            for (int i = 0; i < playerHand.Count; i++) // Kullanıcı kart gönderirken kontrollerini aktif ediyor.
                playerHand[i].GetComponent<CardTouch>().touchable = true;
            // Waits on the shared discard flag. The fixed waits that follow give the "kitty end3"
            // animation time to finish before the deck is hidden.
            yield return new WaitUntil(() => UGC2.Instance.discard == true); // Kullanıcı kart gönderiyor
            yield return new WaitForSeconds(0.5f);
            deck.GetComponent<Animator>().Play("kitty end3"); // Desteyi kaybolturuyor.
            yield return new WaitForSeconds(1.2f);
            // The discarded kitty counts as one book, but only if the seat has none yet. That
            // keeps the bonus to at most one, even if this branch runs again.
            if (players[2].GetComponent<Player3>().books < 1) // Kitty süreci bittiği anda player3, puanını güncelliyor.
            {
                players[2].GetComponent<Player3>().books++; // +1 Puan
            }
            deck.SetActive(false);
            UGC2.Instance.play = true;
            // The bidding winner plays the first card straight away. play is set before the wait
            // so card throws are accepted.
            yield return new WaitUntil(() => UGC2.Instance.kartAt == true); // Kullanıcı kendi sırası geldiğinde kart atıyor.
            ElAlir(); // Kart atılmış ise, bunu geçiciye değişkenine aktarıyor.
            exitInGame = true;
            exitInBidding = false;
            exitInDiscard = false;
            // chooseTrump is cleared last, after the first card is played, so later turns use the
            // plain play branch.
            UGC2.Instance.chooseTrump = false; // ChooseTrump süreci bitiyor geçici değişkeni false oluyor.
        }
        else if (UGC2.Instance.turn == 3) // Oyun başlamadan önce sırası gelen oyuncuyu, lastBidden turn 1 arttımrıp getiriyor ve her oyun sonu
        // bu değişkenin sıfıra eşitlenmesi bozuluyor. Aynı oyuncu ardı ardına 2 kez el atıyor ki bu problen için bu kontrol kümesi kullanlıyor.
        {
            exitInGame = true;
            exitInBidding = false;
            exitInDiscard = false;
            for (int i = 0; i < playerHand.Count; i++) // Kullanıcıya kontrol aktif ediyor.
                playerHand[i].GetComponent<CardTouch>().touchable = true;
            // Follow rules apply only when a lead card exists. Without a lead, every card stays
            // touchable.
            if (UGC2.Instance.firstThrowCard) // İlk atılan kart var ise
            {
                // If trump or a joker was led and the hand holds trump or a joker, every other
                // card gets its overlay shown and is locked. Jokers count as trump for this rule.
                if ((UGC2.Instance.firstThrowCard.GetComponent<CardTouch>().suit == UGC2.Instance.trump || UGC2.Instance.firstThrowCard.GetComponent<CardTouch>().suit == "joker")
                    && (ControlTrump(playerHand) || ControlJoker(playerHand)))
                {
                    for (int i = 0; i < playerHand.Count; i++)
                    {
                        // firstThrowCard is checked again inside the loop because the lead can be
                        // cleared while the loop is running.
                        if (UGC2.Instance.firstThrowCard && playerHand[i].GetComponent<CardTouch>().suit != UGC2.Instance.trump &&
                            playerHand[i].GetComponent<CardTouch>().suit != "joker")
                        {
                            playerHand[i].transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
                            playerHand[i].GetComponent<CardTouch>().touchable = false;
                        }
                    }
                }
                else if (ControlSuit(playerHand))
                {
                    for (int i = 0; i < playerHand.Count; i++)
                    {
                        if (UGC2.Instance.firstThrowCard && playerHand[i].GetComponent<CardTouch>().suit != UGC2.Instance.firstThrowCard.GetComponent<CardTouch>().suit)
                        {
                            playerHand[i].transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
                            playerHand[i].GetComponent<CardTouch>().touchable = false;
                        }
                    }
                }
                else
                {
                    // With no card able to follow, the whole hand is playable, and overlays left
                    // over from an earlier trick are cleared.
                    for (int i = 0; i < playerHand.Count; i++)
                    {
                        playerHand[i].transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;
                        playerHand[i].GetComponent<CardTouch>().touchable = true;
                    }
                }
            }
            yield return new WaitUntil(() => UGC2.Instance.kartAt == true); // Kullanıcıya kart atması için araya giriyor.
            // The overlays are hidden right after the throw, but touchable is left as it is.
            for (int i = 0; i < playerHand.Count; i++) // 1 Kart atıldıktan sonra tüm kontroller kapanır.
                playerHand[i].transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;
            ElAlir(); // Kart sayısını hesapla
        }
        yield return new WaitForSeconds(1f);
    }
    /// <summary>
    /// Coroutine for computer seat 4. It uses the same phase order as Player3 and starts with a
    /// one-second delay so its actions can be told apart on screen.
    /// </summary>
    IEnumerator Player4() // Bilgisayar kontrol fonksiyonu
    {
        yield return new WaitForSeconds(1f);
        if (UGC2.Instance.gameStart && UGC2.Instance.turn == 4) // Bidding süreci başlıyor.
        {
            yield return new WaitForSeconds(0.5f);
            // BidVer is expected to append this seat's bid. The code below reads it as the last
            // element of the bid list.
            BidVer(UGC2.Instance.player4, 4, "Red");

            // Child 3 holds the bid bubble. Child 2 shows "Pass", while children 0 and 1 show the
            // direction icon and the number.
            if (UGC2.Instance.bid[UGC2.Instance.bid.Count - 1].dir == "Pass") // Pass kararı.
            {
                player4.transform.GetChild(3).GetChild(0).gameObject.SetActive(false);
                player4.transform.GetChild(3).GetChild(1).gameObject.SetActive(false);
                player4.transform.GetChild(3).GetChild(2).gameObject.SetActive(true);
            }
            else // Pass değilse.
            {
                player4.transform.GetChild(3).GetChild(0).gameObject.SetActive(true);
                player4.transform.GetChild(3).GetChild(1).gameObject.SetActive(true);
                player4.transform.GetChild(3).GetChild(2).gameObject.SetActive(false);
                // 2. Child, text olan child
                player4.transform.GetChild(3).GetChild(1).GetComponent<TextMesh>().text = UGC2.Instance.bid[UGC2.Instance.bid.Count - 1].num.ToString();
                // The ok sprite index depends on direction: 0 is Uptown, 1 is Downtown and 2 is No
                // Trump.
                if (UGC2.Instance.bid[UGC2.Instance.bid.Count - 1].dir == "No Trump") // Pass değilse, ve dir No trump olarak set ediliyorsa.
                {
                    player4.transform.GetChild(3).GetChild(0).GetComponent<SpriteRenderer>().sprite = ok[2];
                }
                else if (UGC2.Instance.bid[UGC2.Instance.bid.Count - 1].dir == "Uptown") // Pass değilse, ve child 0 sprite uptown seçilirse.
                {
                    player4.transform.GetChild(3).GetChild(0).GetComponent<SpriteRenderer>().sprite = ok[0];
                }
                else if (UGC2.Instance.bid[UGC2.Instance.bid.Count - 1].dir == "Downtown") // Pass değilse, ve child 0 sprite downtown seçilirse.
                {
                    player4.transform.GetChild(3).GetChild(0).GetComponent<SpriteRenderer>().sprite = ok[1];
                }
            }
            player4.GetComponent<Animator>().Play("player4 bidding");
            yield return new WaitForSeconds(0.2f);
            if (UGC2.Instance.bid.Count == 4) // Toplam 4 kişilik bir Bidding süreci yaşandıktan sonra.
                UGC2.Instance.gameStart = false; // Oyun bidding bittikten sonra false oluyor.
        }
        else if (UGC2.Instance.chooseTrump && UGC2.Instance.turn == 4) // Bidding süreci bittiği anda Bidding Süreci başlıyor.
        {
            // For No Trump, gameDir is taken from the first bid's koz value, mapped through
            // bidDir[0] or bidDir[1]. If koz matches neither, gameDir is left unchanged and no
            // sort runs.
            if (UGC2.Instance.isNoTrump) // NoTrump se (Değer atanıyor. Bunun ile No Trump hesaplanmaktadır.)
            {
                // Bu kısımda sistemsel anlamda game direction hangi direction'a sahip ise
                // sıralamalar ona göre yapılır.

                if (UGC2.Instance.bid[0].koz == "uptown")
                    UGC2.Instance.gameDir = UGC2.Instance.bidDir[0];
                else if (UGC2.Instance.bid[0].koz == "downtown")
                    UGC2.Instance.gameDir = UGC2.Instance.bidDir[1];

                if (UGC2.Instance.gameDir == "Downtown") // Kullanıcı bidding ile downtown seçmişse
                {
                    NoTrumpDownSort(1);
                    NoTrumpDownSort(2);
                    NoTrumpDownSort(3);
                    NoTrumpDownSort(4);
                }
                else if (UGC2.Instance.gameDir == "Uptown") // Kullanıcı bidding ile uptown seçmişse
                {
                    NoTrumpUpSort(1);
                    NoTrumpUpSort(2);
                    NoTrumpUpSort(3);
                    NoTrumpUpSort(4);
                }
            }
            else // Kullanıcı bidding ile trump seçmişse.
            {
                // For a trump game, ChooseTrump picks the suit from seat 4's hand.
                ChooseTrump(UGC2.Instance.player4); // Hangi renk daha çok ise trump seçiliyor.
            }

            // Bu kısımda sistemsel anlamda game direction hangi direction'a sahip ise
            // sıralamalar ona göre yapılır.
            if (UGC2.Instance.gameDir == "Uptown") // Uptown ise
            {
                table.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = table.GetComponent<Table>().upDown[0]; // Yeşil arrow geliyor.
                table.transform.GetChild(2).gameObject.SetActive(true);
                if (UGC2.Instance.isNoTrump) // NoTrump ise
                {
                    NoTrumpUpSort(3);
                }
                else // NoTrump değilse
                {
                    changeSortInt();
                    UptownSort(3);
                }
            }
            else if (UGC2.Instance.gameDir == "Downtown") // Downtown ise
            {
                table.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = table.GetComponent<Table>().upDown[1]; // Sarı arrow geliyor.
                table.transform.GetChild(2).gameObject.SetActive(true);
                if (UGC2.Instance.isNoTrump) // NoTrump ise
                {
                    NoTrumpDownSort(3);
                }
                else // NoTrump değilse
                {
                    changeSortInt();
                    DowntownSort(3);
                }
            }
            yield return new WaitForSeconds(1f);
            // The kitty deal animation plays before DiscardCards, so the cards visually arrive
            // before the same number are sent out.
            deckAnim.GetComponent<Animator>().Play("kitty deal4"); // Kitty kartları animasyon ile player4'e gönderiliyor.
            yield return new WaitForSeconds(1f);
            DiscardCards(UGC2.Instance.gameDir, UGC2.Instance.player4, 4); // Seçilen directiona göre kartları ortaya gönderiyor.
            yield return new WaitForSeconds(0.5f);
            deck.GetComponent<Animator>().Play("kitty end4"); // desteyi kaybolturuyor
            yield return new WaitForSeconds(1f);
            // The kitty bonus book is capped the same way as for the human seat.
            if (players[3].GetComponent<Player4>().books < 1) // Kitty süreci bittiği anda player4, puanını güncelliyor.
            {
                players[3].GetComponent<Player4>().books++; // +1 Puan
            }
            deck.SetActive(false); // Sprite olan iskambil destesi kaybolturuluyor
            // The first card must finish being thrown before ElAlir and the flag changes run,
            // which is why it is yielded rather than fired off.
            yield return StartCoroutine(CardThrow(UGC2.Instance.player4, 4, "Red")); // Bilgisayar kart atıyor.
            ElAlir(); // Kart sayısını hesapla
            exitInGame = true;
            exitInBidding = false;
            exitInDiscard = false;
            UGC2.Instance.chooseTrump = false; // ChooseTrump süreci bitiyor geçici değişkeni false oluyor.
            // play is set after the first throw here, while the human branch sets it before the
            // throw. Normal-turn branches depend on it.
            UGC2.Instance.play = true; // Bırakılan kartın ekrana gönderilmesi
        }
        else if (UGC2.Instance.turn == 4 && UGC2.Instance.play) // Oyun başlamadan önce sırası gelen oyuncuyu, lastBidden turn 1 arttımrıp getiriyor ve her oyun sonu
        // bu değişkenin sıfıra eşitlenmesi bozuluyor. Aynı oyuncu ardı ardına 2 kez el atıyor ki bu problen için bu kontrol kümesi kullanlıyor.
        {
            yield return StartCoroutine(CardThrow(UGC2.Instance.player4, 4, "Red")); // Bilgisayar kart atıyor.
            ElAlir(); // Kart sayısını hesapla
        }
    } // Bilgisayarın baktığı kontrol çalıştırılıyor.
    #endregion
    /// <summary>
    /// Resets the shared game state and returns to the "begin" scene. The singleton outlives the
    /// scene, so every flag and list must be reset here. Otherwise a stale value such as gameStart
    /// or kartAt would push the next game past its waits.
    /// </summary>
    public void LoadScene()
    {
        #region Bütün Değikenlerin O anda Tutulan kısımdan çekilmesi.
        UGC2.Instance.chooseTrump = false;
        UGC2.Instance.kittyPop = false;
        UGC2.Instance.discard = false;
        UGC2.Instance.isNoTrump = false;
        UGC2.Instance.kartAt = false;
        UGC2.Instance.lastBidNum = 0;
        UGC2.Instance.lastBidTurn = 0;
        UGC2.Instance.play = false;
        // lastBidDir goes back to "Start" rather than an empty string, because the bidding code
        // compares it against "Pass" and "No Trump".
        UGC2.Instance.lastBidDir = "Start";
        UGC2.Instance.gameStart = false;
        // layer 39 and layerOut 3 are the starting values used for card draw ordering.
        UGC2.Instance.layer = 39;
        UGC2.Instance.layerOut = 3;
        UGC2.Instance.upCount = 0;
        // New lists are assigned here, while thrownCards, the hands and the kitty below are
        // emptied in place. Any other holder of those list references therefore sees them cleared.
        UGC2.Instance.bid = new List<UGC2.tuple>();
        UGC2.Instance.ThrowCards = new List<UGC2.throwCard>();
        UGC2.Instance.trump = string.Empty;
        UGC2.Instance.gameDir = string.Empty;
        UGC2.Instance.gameBidNum = 0;
        UGC2.Instance.biddingTeam = string.Empty;
        UGC2.Instance.firstThrowCard = null;
        // Atılan kartların tutulduğu listeden tüm kartları kaybetmesi.
        while (UGC2.Instance.thrownCards.Count > 0)
            UGC2.Instance.thrownCards.RemoveAt(0);
        // Atılan kartların yerleştirildiği yerlerin boşaltılması.
        for (int i = 0; i < 6; i++)
        {
            // All six discard slots are emptied, and discardPos must have at least six entries.
            UGC2.Instance.discardPos[i].card = null;
            UGC2.Instance.discardPos[i].isEmpty = true;
        }
        #endregion
        #region Oyuncunun , sağ ve sol kartlarını temizlemesi
        while (UGC2.Instance.player3.Count > 0)
            UGC2.Instance.player3.RemoveAt(0);
        while (UGC2.Instance.player1.Count > 0)
            UGC2.Instance.player1.RemoveAt(0);
        while (UGC2.Instance.player2.Count > 0)
            UGC2.Instance.player2.RemoveAt(0);
        while (UGC2.Instance.player4.Count > 0)
            UGC2.Instance.player4.RemoveAt(0);
        while (UGC2.Instance.kitty.Count > 0)
            UGC2.Instance.kitty.RemoveAt(0);
        #endregion
        // The scene loads only after all shared state has been reset, so the new scene starts from
        // a clean singleton.
        SceneManager.LoadScene("begin");
    }
}
