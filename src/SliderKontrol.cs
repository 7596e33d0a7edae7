/*
 * Every frame, bounds this Slider to between 20% and 80% of the player's coins; for example, 5000
 * coins give a range of 1000 to 4000.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderKontrol : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        GetComponent<Slider>().maxValue = (float)(UGC2.Instance.coin * 80 / 100);
        GetComponent<Slider>().minValue = (float)(UGC2.Instance.coin * 20 / 100);
    }
}
