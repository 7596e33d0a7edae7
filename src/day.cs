/*
 * Shows UGC2.Instance counters every frame: day on this object's Text, then oldDay, dayCount,
 * gameWon, net wins, showRateUs and rateUs on its first six children in order.
 */
using UnityEngine;
using UnityEngine.UI;

public class day : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        transform.GetComponent<Text>().text = UGC2.Instance.day.ToString();
        transform.GetChild(0).GetComponent<Text>().text = UGC2.Instance.oldDay.ToString();
        transform.GetChild(1).GetComponent<Text>().text = UGC2.Instance.dayCount.ToString();
        transform.GetChild(2).GetComponent<Text>().text = UGC2.Instance.gameWon.ToString();
        // Net wins: 7 won and 3 lost shows 4, and the value goes negative when losses lead.
        transform.GetChild(3).GetComponent<Text>().text = (UGC2.Instance.gameWon - UGC2.Instance.gameLost).ToString();
        transform.GetChild(4).GetComponent<Text>().text = UGC2.Instance.showRateUs.ToString();
        transform.GetChild(5).GetComponent<Text>().text = UGC2.Instance.rateUs.ToString();


    }
}
