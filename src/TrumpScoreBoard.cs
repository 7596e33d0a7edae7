/*
 * Every frame, writes the red and blue scores into the TextMesh children 0 and 1 and picks child
 * 3's sprite from the trumps list for the current suit.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class TrumpScoreBoard : MonoBehaviour
{
   public List<Sprite> trumps;
    // Start is called before the first frame update
    void Start()
    {
        // Index 4 is the sprite used at start and whenever isNoTrump is set, so the list needs at
        // least five entries.
        transform.GetChild(3).GetComponent<SpriteRenderer>().sprite = trumps[4];
        // Sorting order 18 draws the score text above renderers with lower orders in the same
        // layer.
        transform.GetChild(0).GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 18;
        transform.GetChild(1).GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 18;
    }

    // Update is called once per frame
    void Update()
    {
        transform.GetChild(0).GetComponent<TextMesh>().text = UGC2.Instance.redScore.ToString();
        transform.GetChild(1).GetComponent<TextMesh>().text = UGC2.Instance.blueScore.ToString();
        if (!UGC2.Instance.isNoTrump)
        {
            // The suits map to trumps[0] to [3] in the order karo, kupa, maca, sinek. Any other
            // string keeps the previous sprite.
            if (UGC2.Instance.trump == "karo")
            {
                transform.GetChild(3).GetComponent<SpriteRenderer>().sprite = trumps[0];
            }
            else if (UGC2.Instance.trump == "kupa")
            {
                transform.GetChild(3).GetComponent<SpriteRenderer>().sprite = trumps[1];
            }
            else if (UGC2.Instance.trump == "maca")
            {
                transform.GetChild(3).GetComponent<SpriteRenderer>().sprite = trumps[2];
            }
            else if (UGC2.Instance.trump == "sinek")
            {
                transform.GetChild(3).GetComponent<SpriteRenderer>().sprite = trumps[3];
            }
        }
        else
        {
            transform.GetChild(3).GetComponent<SpriteRenderer>().sprite = trumps[4];
        }
    }
}
