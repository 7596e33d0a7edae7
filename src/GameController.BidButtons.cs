/*
 * Drives the local player's bidding panel and a few in-game controls, with shared game state kept
 * on the UGC2.Instance singleton. The number handlers highlight one number button, clear every
 * other highlight and reset gaveDir. They also disable the Uptown and Downtown buttons when the
 * number equals UGC2.Instance.lastBidNum. The direction handlers set gaveDir, and pressBid commits
 * only once both gaveNum and gaveDir are set, so a direction must be picked again after each
 * number change. Pause and resume run short coroutines that let the menu animation play before
 * Time.timeScale is frozen or after it is restored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Security.Cryptography;
using UnityEngine.Purchasing.Extension;
using UnityEngine.Purchasing;
using System.Linq;
using UnityEngine.UI.Extensions;
using PolyAndCode.UI;
using UnityEngine.Purchasing.Security;

public partial class GameController : MonoBehaviour
{
    /// <summary>
    /// Groups a hand by suit string, orders the groups by the suitInt of each group's first card,
    /// and orders cards within a group by value3, ascending. For example, groups with suitInt 2 and
    /// 0 come out with suitInt 0 first, and inside it value3 3, 9, 12 in that order. Seats 1, 2 and
    /// 4 are stored on UGC2.Instance, while seat 3 is this controller's playerHand. Any other
    /// number leaves every hand unchanged.
    /// </summary>
    public void NoTrumpUpSort(int player){
        switch(player){
            case 1:
                UGC2.Instance.player1 = UGC2.Instance.player1.GroupBy(card => card.GetComponent<CardTouch>().suit).OrderBy(g => g.First().GetComponent<CardTouch>().suitInt).SelectMany(g => g.OrderBy(c => c.GetComponent<CardTouch>().value3)).ToList();
            break;
            case 2:
            UGC2.Instance.player2 = UGC2.Instance.player2.GroupBy(card => card.GetComponent<CardTouch>().suit).OrderBy(g => g.First().GetComponent<CardTouch>().suitInt).SelectMany(g => g.OrderBy(c => c.GetComponent<CardTouch>().value3)).ToList();
            break;
            case 3:
             playerHand = playerHand.GroupBy(card => card.GetComponent<CardTouch>().suit).OrderBy(g => g.First().GetComponent<CardTouch>().suitInt).SelectMany(g => g.OrderBy(c => c.GetComponent<CardTouch>().value3)).ToList();
            // Only the local hand is relaid after the delay. The method is looked up by name, so
            // renaming LayerOrder breaks this silently. The 0.5 s delay counts in scaled time, so
            // it does not elapse while timeScale is 0.
            Invoke("LayerOrder", 0.5f);
            break;
            case 4:
            UGC2.Instance.player4 = UGC2.Instance.player4.GroupBy(card => card.GetComponent<CardTouch>().suit).OrderBy(g => g.First().GetComponent<CardTouch>().suitInt).SelectMany(g => g.OrderBy(c => c.GetComponent<CardTouch>().value3)).ToList();
            break;
        }
    }

   /// <summary>
   /// Returns true as soon as any thrown card has the current trump suit or is a joker, so jokers
   /// count as trump whatever the trump is. An empty ThrowCards list returns false.
   /// </summary>
   private bool isTrump()
    {
        for(int i=0; i< UGC2.Instance.ThrowCards.Count; i++){
            if(UGC2.Instance.ThrowCards[i].card.GetComponent<CardTouch>().suit == UGC2.Instance.trump || UGC2.Instance.ThrowCards[i].card.GetComponent<CardTouch>().suit == "joker"){
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Flips the shared sound flag and swaps the icon: soundlist[1] marks off and soundlist[0]
    /// marks on. The icon is found by child position under the pause menu (child 1, then child 3),
    /// so reordering that hierarchy breaks it.
    /// </summary>
    public void SoundOnOff()
    {
        if(UGC2.Instance.isSound){
            UGC2.Instance.isSound = false;
            pause.transform.GetChild(1).GetChild(3).GetComponent<Image>().sprite = soundlist[1];
        }
        else
        {
            UGC2.Instance.isSound = true;
            pause.transform.GetChild(1).GetChild(3).GetComponent<Image>().sprite = soundlist[0];
        }
    }

    /// <summary>
    /// Same toggle pattern for music. It uses child 4 of the same panel, with music[1] for off and
    /// music[0] for on.
    /// </summary>
    public void MusicOnOff()
    {
        if(UGC2.Instance.isMusic){
            UGC2.Instance.isMusic = false;
            pause.transform.GetChild(1).GetChild(4).GetComponent<Image>().sprite = music[1];
        }
        else
        {
            UGC2.Instance.isMusic = true;
            pause.transform.GetChild(1).GetChild(4).GetComponent<Image>().sprite = music[0];
        }
    }


    /// <summary>
    /// Number buttons map to bidSet children by index = number - 2, so 3 is child 1 and 7 is child
    /// 5. Children 6, 7 and 8 are the Uptown, Downtown and No Trump buttons, going by the handlers
    /// below.
    /// </summary>
    public void press3()
    {
        // Repeating the last bid number leaves only No Trump selectable. Uptown and Downtown get
        // the active[3] sprite and their Button components are disabled, so clicks on them do
        // nothing. For example, with lastBidNum 3 only child 8 stays usable, while with lastBidNum
        // 4 all three stay enabled.
        if(UGC2.Instance.lastBidNum == 3)
        {
            bidSet.transform.GetChild(6).GetComponent<Image>().sprite = active[3];
            bidSet.transform.GetChild(6).GetComponent<Button>().enabled = false;
            bidSet.transform.GetChild(7).GetComponent<Image>().sprite = active[3];
            bidSet.transform.GetChild(7).GetComponent<Button>().enabled = false;
            
        }
        else
        {
            bidSet.transform.GetChild(6).GetComponent<Image>().sprite = active[2];
            bidSet.transform.GetChild(6).GetComponent<Button>().enabled = true;
            bidSet.transform.GetChild(7).GetComponent<Image>().sprite = active[4];
            bidSet.transform.GetChild(7).GetComponent<Button>().enabled = true;
        }
        // The lilac colour marks the chosen button and white clears the rest. The direction
        // buttons are cleared too, so any earlier direction highlight disappears along with the
        // gaveDir reset below.
        bidSet.transform.GetChild(1).GetComponent<Image>().color = (new Color32(215, 196, 218, 255));
        bidSet.transform.GetChild(2).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(3).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(4).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(5).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(6).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(7).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(8).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        // A number is now chosen, but the direction must be chosen again before pressBid will
        // accept the bid.
        gaveNum =true;
        gaveDir=false;
        bid.num = 3;
    }

    /// <summary>
    /// Same as press3 for 4. It highlights child 2 and locks Uptown and Downtown when 4 was the
    /// last bid number.
    /// </summary>
    public void press4()
    {
        if(UGC2.Instance.lastBidNum == 4)
        {
            bidSet.transform.GetChild(6).GetComponent<Image>().sprite = active[3];
            bidSet.transform.GetChild(6).GetComponent<Button>().enabled = false;
            bidSet.transform.GetChild(7).GetComponent<Image>().sprite = active[3];
            bidSet.transform.GetChild(7).GetComponent<Button>().enabled = false;
        }
        else{
            bidSet.transform.GetChild(6).GetComponent<Image>().sprite = active[2];
            bidSet.transform.GetChild(6).GetComponent<Button>().enabled = true;
            bidSet.transform.GetChild(7).GetComponent<Image>().sprite = active[4];
            bidSet.transform.GetChild(7).GetComponent<Button>().enabled = true;
        }
        bidSet.transform.GetChild(2).GetComponent<Image>().color = (new Color32(215, 196, 218, 255));
        bidSet.transform.GetChild(1).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(3).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(4).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(5).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(6).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(7).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(8).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        gaveNum =true;
        gaveDir=false;
        bid.num = 4;
    }

    /// <summary>
    /// Same as press3 for 5. It highlights child 3 and compares against lastBidNum 5.
    /// </summary>
    public void press5()
    {
        if(UGC2.Instance.lastBidNum == 5)
        {
            bidSet.transform.GetChild(6).GetComponent<Image>().sprite = active[3];
            bidSet.transform.GetChild(6).GetComponent<Button>().enabled = false;
            bidSet.transform.GetChild(7).GetComponent<Image>().sprite = active[3];
            bidSet.transform.GetChild(7).GetComponent<Button>().enabled = false;
        }
        else{
            bidSet.transform.GetChild(6).GetComponent<Image>().sprite = active[2];
            bidSet.transform.GetChild(6).GetComponent<Button>().enabled = true;
            bidSet.transform.GetChild(7).GetComponent<Image>().sprite = active[4];
            bidSet.transform.GetChild(7).GetComponent<Button>().enabled = true;
        }
        bidSet.transform.GetChild(3).GetComponent<Image>().color = (new Color32(215, 196, 218, 255));
        bidSet.transform.GetChild(2).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(1).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(4).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(5).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(6).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(7).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(8).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        gaveNum =true;
        gaveDir=false;
        bid.num = 5;
    }

    /// <summary>
    /// Same as press3 for 6. It highlights child 4 and compares against lastBidNum 6.
    /// </summary>
    public void press6()
    {
        if(UGC2.Instance.lastBidNum == 6)
        {
            bidSet.transform.GetChild(6).GetComponent<Image>().sprite = active[3];
            bidSet.transform.GetChild(6).GetComponent<Button>().enabled = false;
            bidSet.transform.GetChild(7).GetComponent<Image>().sprite = active[3];
            bidSet.transform.GetChild(7).GetComponent<Button>().enabled = false;
        }
        else{
            bidSet.transform.GetChild(6).GetComponent<Image>().sprite = active[2];
            bidSet.transform.GetChild(6).GetComponent<Button>().enabled = true;
            bidSet.transform.GetChild(7).GetComponent<Image>().sprite = active[4];
            bidSet.transform.GetChild(7).GetComponent<Button>().enabled = true;
        }
        bidSet.transform.GetChild(4).GetComponent<Image>().color = (new Color32(215, 196, 218, 255));
        bidSet.transform.GetChild(2).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(3).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(1).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(5).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(6).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(7).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(8).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        gaveNum =true;
        gaveDir=false;
        bid.num = 6;
    }

    /// <summary>
    /// Same as press3 for 7. It highlights child 5, the highest number button shown.
    /// </summary>
    public void press7()
    {
        if(UGC2.Instance.lastBidNum == 7)
        {
            bidSet.transform.GetChild(6).GetComponent<Image>().sprite = active[3];
            bidSet.transform.GetChild(6).GetComponent<Button>().enabled = false;
            bidSet.transform.GetChild(7).GetComponent<Image>().sprite = active[3];
            bidSet.transform.GetChild(7).GetComponent<Button>().enabled = false;
        }
        else{
            bidSet.transform.GetChild(6).GetComponent<Image>().sprite = active[2];
            bidSet.transform.GetChild(6).GetComponent<Button>().enabled = true;
            bidSet.transform.GetChild(7).GetComponent<Image>().sprite = active[4];
            bidSet.transform.GetChild(7).GetComponent<Button>().enabled = true;
        }
        bidSet.transform.GetChild(5).GetComponent<Image>().color = (new Color32(215, 196, 218, 255));
        
        bidSet.transform.GetChild(2).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(3).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(4).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(1).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(6).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(7).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(8).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        gaveNum =true;
        gaveDir=false;
        bid.num = 7;
    }

    /// <summary>
    /// Highlights only among the three direction buttons, so the number highlight stays. There is
    /// no gaveNum check, so a direction can be picked first, but a later number press clears it.
    /// </summary>
    public void pressUp()
    {
        bidSet.transform.GetChild(6).GetComponent<Image>().color = (new Color32(215, 196, 218, 255));
        bidSet.transform.GetChild(7).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(8).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        gaveDir = true;
        bid.dir ="Uptown";
    }
    /// <summary>
    /// Downtown counterpart of pressUp, highlighting child 7.
    /// </summary>
    public void pressDown()
    {
        bidSet.transform.GetChild(7).GetComponent<Image>().color = (new Color32(215, 196, 218, 255));
        bidSet.transform.GetChild(6).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(8).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        gaveDir = true;
        bid.dir ="Downtown";
    }
    /// <summary>
    /// No Trump counterpart, highlighting child 8. It is the one direction still enabled when the
    /// number matches the last bid.
    /// </summary>
    public void pressNo()
    {
        bidSet.transform.GetChild(8).GetComponent<Image>().color = (new Color32(215, 196, 218, 255));
        bidSet.transform.GetChild(7).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        bidSet.transform.GetChild(6).GetComponent<Image>().color = (new Color32(255, 255, 255, 255));
        gaveDir = true;
        bid.dir ="No Trump";
    }


    public void pressBid()
    {
        // The event is logged on every press, including presses that are then ignored because the
        // bid is incomplete.
        GoogleAnalyticsV3.instance.LogEvent("GamePlay","Gave Bid",string.Empty,1);
        // With either flag unset the press does nothing further and the panel stays open.
        if(gaveNum && gaveDir)
        {
                // The local player always bids as seat 3 on team Blue.
                bid.turn =3;
                bid.team ="Blue";
                // These last-bid values are what the number handlers compare against on later bids
                // to lock directions.
                UGC2.Instance.lastBidNum = bid.num;
                UGC2.Instance.lastBidDir = bid.dir;
                UGC2.Instance.lastBidTurn = 3;
                UGC2.Instance.bid.Add(bid);
                // Handing the turn to seat 4 moves bidding on to the next player once the panel
                // closes.
                UGC2.Instance.turn =4;
                bidFlag = true;
                bidPop.GetComponent<Animator>().Play("bid close");
                dark.SetActive(false);
                dealTouch = true;
        }
    }

    /// <summary>
    /// A pass is stored as number 0 with direction "Pass". It leaves lastBidNum, lastBidDir and
    /// lastBidTurn unchanged, so the direction locks still follow the last real bid.
    /// </summary>
    public void pressPass()
    {
        GoogleAnalyticsV3.instance.LogEvent("GamePlay","Pass",string.Empty,1);
        bid.num =0;
        bid.dir = "Pass";
        bid.turn = 3;
        bid.team = "Blue";
        bidFlag = true;
        UGC2.Instance.bid.Add(bid);
        UGC2.Instance.turn =4;
        bidPop.GetComponent<Animator>().Play("bid close");
        dark.SetActive(false);
        dealTouch = true;
    }

    public void PauseGameFunc()
    {
        StartCoroutine(PauseRoutine());
    }

    /// <summary>
    /// The 0.21 s wait lets the stopmenu animation play before the timeScale is set to 0. That wait
    /// only works because time is still running at that moment.
    /// </summary>
    IEnumerator PauseRoutine()
    {
        pausemenuopen = true;
        canvas2.GetComponent<Animator>().Play("stopmenu");
        yield return new WaitForSeconds(0.21f);
        Time.timeScale = 0;
    }

    public void ReturnGame()
    {
        StartCoroutine(ResumeRoutine());
    }

    /// <summary>
    /// The time scale is restored before the close animation and the wait, since a scaled-time wait
    /// would never finish at timeScale 0. In fast mode, 1.5 makes the 0.21 s wait last about 0.14
    /// real seconds.
    /// </summary>
    IEnumerator ResumeRoutine()
    {
        pausemenuopen =false;
        if(UGC2.Instance.fastMode){
            Time.timeScale = 1.5f;
        }
        else
        {
            Time.timeScale =1f;
        }
        canvas2.GetComponent<Animator>().Play("stop close");
        yield return new WaitForSeconds(0.21f);
    }
}
