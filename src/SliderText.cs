/*
 * Writes a short form of the slider value every frame: "B" for billions, "K" for thousands, and
 * the plain value from 100 to 999. Below 100 the text is left as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderText : MonoBehaviour
{
    public Slider slider;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(slider.value >= 1000000000){
            GetComponent<Text>().text = ((long)slider.value/1000000000).ToString() + "B";
        }
        else if(slider.value >= 1000000){
            // Millions are shown as thousands of K: 2,500,000 gives 2 times 1000, which displays
            // as "2000K".
            GetComponent<Text>().text = ((int)slider.value/1000000*1000).ToString() + "K";
        }
        else if(slider.value >= 1000){
            GetComponent<Text>().text = ((int)slider.value/1000).ToString() + "K";
        }
        else if(slider.value < 1000 && slider.value >= 100){
            GetComponent<Text>().text = slider.value.ToString();
        }
        
    }
}
