/*
 * Sets the card-back sprite on seven renderers under this object, chosen by
 * UGC2.Instance.selectedBack: values 1 to 4 pick backs[0] to backs[3], and any other value leaves
 * the sprites unchanged. The choice is made once, from Start, so a later change to selectedBack
 * shows only when this object starts again.
 */
using UnityEngine;

public class CardBacks : MonoBehaviour
{
    /// <summary>
    /// Needs at least as many entries as the highest selectedBack used; selectedBack 4 reads
    /// backs[3].
    /// </summary>
    public Sprite[] backs;

    void Start()
    {

        ChangeBacks();

    }

    void Update()
    {
    }

    /// <summary>
    /// Each case sets the same seven targets and differs only in the array index, which is
    /// selectedBack minus 1; for example, selectedBack 3 gives backs[2]. A missing child at any
    /// listed index throws, and the renderers set before it keep the new sprite.
    /// </summary>
    void ChangeBacks()
    {
        switch (UGC2.Instance.selectedBack)
        {
            case 1:

                transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = backs[0];
                // Under the second child, the targets are every third child from index 2 through
                // 14, five in all.
                transform.GetChild(1).GetChild(2).GetComponent<SpriteRenderer>().sprite = backs[0];
                transform.GetChild(1).GetChild(5).GetComponent<SpriteRenderer>().sprite = backs[0];
                transform.GetChild(1).GetChild(8).GetComponent<SpriteRenderer>().sprite = backs[0];
                transform.GetChild(1).GetChild(11).GetComponent<SpriteRenderer>().sprite = backs[0];
                transform.GetChild(1).GetChild(14).GetComponent<SpriteRenderer>().sprite = backs[0];
                // The third child's first child is the seventh target.
                transform.GetChild(2).GetChild(0).GetComponent<SpriteRenderer>().sprite = backs[0];

                break;

            case 2:

                transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = backs[1];
                transform.GetChild(1).GetChild(2).GetComponent<SpriteRenderer>().sprite = backs[1];
                transform.GetChild(1).GetChild(5).GetComponent<SpriteRenderer>().sprite = backs[1];
                transform.GetChild(1).GetChild(8).GetComponent<SpriteRenderer>().sprite = backs[1];
                transform.GetChild(1).GetChild(11).GetComponent<SpriteRenderer>().sprite = backs[1];
                transform.GetChild(1).GetChild(14).GetComponent<SpriteRenderer>().sprite = backs[1];
                transform.GetChild(2).GetChild(0).GetComponent<SpriteRenderer>().sprite = backs[1];
                break;

            case 3:

                transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = backs[2];
                transform.GetChild(1).GetChild(2).GetComponent<SpriteRenderer>().sprite = backs[2];
                transform.GetChild(1).GetChild(5).GetComponent<SpriteRenderer>().sprite = backs[2];
                transform.GetChild(1).GetChild(8).GetComponent<SpriteRenderer>().sprite = backs[2];
                transform.GetChild(1).GetChild(11).GetComponent<SpriteRenderer>().sprite = backs[2];
                transform.GetChild(1).GetChild(14).GetComponent<SpriteRenderer>().sprite = backs[2];
                transform.GetChild(2).GetChild(0).GetComponent<SpriteRenderer>().sprite = backs[2];
                break;
            case 4:

                transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = backs[3];
                transform.GetChild(1).GetChild(2).GetComponent<SpriteRenderer>().sprite = backs[3];
                transform.GetChild(1).GetChild(5).GetComponent<SpriteRenderer>().sprite = backs[3];
                transform.GetChild(1).GetChild(8).GetComponent<SpriteRenderer>().sprite = backs[3];
                transform.GetChild(1).GetChild(11).GetComponent<SpriteRenderer>().sprite = backs[3];
                transform.GetChild(1).GetChild(14).GetComponent<SpriteRenderer>().sprite = backs[3];
                transform.GetChild(2).GetChild(0).GetComponent<SpriteRenderer>().sprite = backs[3];
                break;
        }
    }
}
