/*
 * Sets the table sprite once from UGC2.Instance.currTable. After that, while a trump is being
 * chosen, it shows indicator children every frame: child 1 for the suit, child 2 for the direction
 * and child 3 for trump or no-trump. Children 1 to 3 start hidden. Update only activates them,
 * except that a no-trump game hides child 1.
 */
using UnityEngine;

public class Table : MonoBehaviour
{
    public Sprite[] tables;
    public Sprite[] trumps;
    public Sprite[] noTrump;
    public Sprite[] upDown;
    // Start is called before the first frame update
    void Start()
    {
        // The table is chosen before the indicators are hidden. A currTable outside 1 to 4 leaves
        // the sprite and child 0 untouched. Table 1 hides child 0, and tables 2 to 4 show it.
        TableChange();
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(false);
        transform.GetChild(3).gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(UGC2.Instance.chooseTrump){
            if(UGC2.Instance.isNoTrump){
                // noTrump[0] marks a no-trump game and noTrump[1] a trump game.
                transform.GetChild(3).GetComponent<SpriteRenderer>().sprite = noTrump[0];
                transform.GetChild(3).gameObject.SetActive(true);
                transform.GetChild(1).gameObject.SetActive(false);
            }
            else{
                transform.GetChild(3).GetComponent<SpriteRenderer>().sprite = noTrump[1];
                transform.GetChild(3).gameObject.SetActive(true);
            }
            // An empty gameDir leaves child 2 as it is. "Uptown" picks upDown[0], and any other
            // non-empty value picks upDown[1].
            if(UGC2.Instance.gameDir != string.Empty){
                if(UGC2.Instance.gameDir == "Uptown"){
                    transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = upDown[0];
                    transform.GetChild(2).gameObject.SetActive(true);
                }
                else{
                    transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = upDown[1];
                    transform.GetChild(2).gameObject.SetActive(true);
                }
            }
            // This check also runs in the no-trump case after child 1 was hidden, so a suit string
            // still held in trump shows child 1 again in the same frame. The suits map to
            // trumps[0] to [3] in the order karo, kupa, maca, sinek.
            if(UGC2.Instance.trump == "karo"){
                transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = trumps[0];
                transform.GetChild(1).gameObject.SetActive(true);
            }
            else if(UGC2.Instance.trump == "kupa"){
                transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = trumps[1];
                transform.GetChild(1).gameObject.SetActive(true);
            }
            else if(UGC2.Instance.trump == "maca"){
                transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = trumps[2];
                transform.GetChild(1).gameObject.SetActive(true);
            }
            else if(UGC2.Instance.trump == "sinek"){
                transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = trumps[3];
                transform.GetChild(1).gameObject.SetActive(true);
            }
        }
    }

    void TableChange(){
        switch(UGC2.Instance.currTable){
            case 1:
                GetComponent<SpriteRenderer>().sprite = tables[0];
                transform.GetChild(0).gameObject.SetActive(false);
            break;
            case 2:
                GetComponent<SpriteRenderer>().sprite = tables[1];
                transform.GetChild(0).gameObject.SetActive(true);
            break;
            case 3:
                GetComponent<SpriteRenderer>().sprite = tables[2];
                transform.GetChild(0).gameObject.SetActive(true);
            break;
            case 4:
                GetComponent<SpriteRenderer>().sprite = tables[3];
                transform.GetChild(0).gameObject.SetActive(true);
            break;
        }
    }
}
