/*
 * Runs the daily coin gift. Once 24 hours have passed since UGC2.Instance.time, the gift button
 * becomes clickable, its first child shows and it plays "jump"; before then it is disabled and
 * idle. Start and Update run the same check, so the gift is right on the first frame and then
 * follows the clock. Claim adds dailyRewardAmount to the coins and resets the saved time. It then
 * closes the reward panel through a coroutine and, when notifications are on, schedules a reminder
 * 24 hours out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyBonus : MonoBehaviour {



    public GameObject canvas;
    public GameObject dailyReward;
    public GameObject dailygift;

    // Use this for initialization
    void Start () {

       

        if (System.DateTime.Now >= UGC2.Instance.time.AddHours(24))
        {
            dailygift.transform.GetChild(0).gameObject.SetActive(true);
            dailygift.transform.GetChild(1).GetComponent<Button>().interactable = true;
            dailygift.GetComponent<Animator>().Play("jump");
            UGC2.Instance.dailyRewarded = false;


        }
        else
        {
            dailygift.transform.GetChild(1).GetComponent<Button>().interactable = false;
            dailygift.GetComponent<Animator>().Play("New State");
            dailygift.transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update ()
    {

        // The second child's fourth child shows the reward amount, refreshed every frame.
        transform.GetChild(1).GetChild(3).GetComponent<Text>().text = "+" + UGC2.Instance.dailyRewardAmount.ToString();

        if (System.DateTime.Now >= UGC2.Instance.time.AddHours(24))
        {
            dailygift.transform.GetChild(1).GetComponent<Button>().interactable = true;
            dailygift.GetComponent<Animator>().Play("jump");
            dailygift.transform.GetChild(0).gameObject.SetActive(true);
            UGC2.Instance.dailyRewarded = false;


        }
        else
        {
            dailygift.transform.GetChild(1).GetComponent<Button>().interactable = false;
            dailygift.GetComponent<Animator>().Play("New State");
            dailygift.transform.GetChild(0).gameObject.SetActive(false);
        }

    }

    public void Claim()
    {
        
        dailygift.GetComponent<Animator>().Play("New State");

        UGC2.Instance.coin = UGC2.Instance.coin + UGC2.Instance.dailyRewardAmount;

        // Setting the time to now turns the gift off again, because the next Update finds less
        // than 24 hours have passed.
        UGC2.Instance.time = System.DateTime.Now;


        StartCoroutine(DailyRewardClose());

        if (UGC2.Instance.isNotif)
        {
            Assets.SimpleAndroidNotifications.NotificationManager.SendWithAppIcon(System.TimeSpan.FromHours(24), "Bid Whist", "Your daily bonus is ready to collect!", new Color32(0x76, 0x13, 0xB4, 255), Assets.SimpleAndroidNotifications.NotificationIcon.Bell);
        }
        


        
    }

    IEnumerator DailyRewardClose()
    {
        canvas.GetComponent<Animator>().Play("dailyrewardclose");
        // Waits 0.3 seconds so the close animation plays before the panel is scaled down and
        // hidden.
        yield return new WaitForSeconds(.3f);
        dailyReward.transform.GetChild(1).localScale = new Vector3(.0001f, .0001f, 1);
        dailyReward.transform.GetChild(0).gameObject.SetActive(false);

        dailyReward.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
    }
}
