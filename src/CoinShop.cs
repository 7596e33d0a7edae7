using UnityEngine;
using UnityEngine.UI;


public class CoinShop : MonoBehaviour {



    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {

        // Thresholds run from largest down, so each value takes exactly one suffix; each starts
        // where the smaller suffix would round up to 1000 (999,995 shows "1M", not "1000K").
        if (UGC2.Instance.coin >= 999995000)
        {
            // "##.##" drops trailing zeros, so 1,500,000,000 shows "1.5B" and 2,000,000,000 shows
            // "2B".
            GetComponent<Text>().text = (UGC2.Instance.coin / 1000000000d).ToString("##.##") + "B";
        }
        else if (UGC2.Instance.coin >= 999995)
        {
            GetComponent<Text>().text = (UGC2.Instance.coin / 1000000d).ToString("##.##") + "M";
        }
        else if (UGC2.Instance.coin >= 1000)
        {
            GetComponent<Text>().text = (UGC2.Instance.coin / 1000d).ToString("##.##") + "K";
        }
        else
        {
            // Below 1000 the raw count is shown with no suffix.
            GetComponent<Text>().text = UGC2.Instance.coin.ToString();
        }

    }
}
