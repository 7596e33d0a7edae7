/*
 * Fades an Image, or else a SpriteRenderer, between startColor and targetColor. Start picks the
 * speed and swing range once, at random.
 */
using UnityEngine;
using UnityEngine.UI;

public class Effect : MonoBehaviour {


    public float speedMin = 0.5f;
    public float speedMax = 1.5f;
    private float speed;

    public float waitDurationMin = 0.5f;
    public float waitDurationMax = 1.5f;
    private float waitDuration;

    public Color targetColor = Color.white;
    public Color startColor = new Color(1f, 1f, 1f, 0f);
    private Color lerpedColor;

    // Use this for initialization
    void Start ()
    {

        speed = Random.Range(speedMin, speedMax);
        waitDuration = Random.Range(waitDurationMin, waitDurationMax);



    }



	// Update is called once per frame
	void Update ()
    {

        // PingPong swings t from 0 up to waitDuration and back. Lerp clamps t at 1, so with a
        // waitDuration of 1.5 the color holds at targetColor while t is above 1.
        lerpedColor = Color.Lerp(startColor, targetColor, Mathf.PingPong(Time.time * speed, waitDuration));

        if(GetComponent<Image>() != null)
        {
            GetComponent<Image>().color = lerpedColor;
        }
        else
        {
            GetComponent<SpriteRenderer>().color = lerpedColor;
        }


    }
}
