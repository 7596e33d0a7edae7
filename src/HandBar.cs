/*
 * Fills the player's bar once at Start. Child 1 shows the coin balance in compact form and child 2
 * the user name, both at sorting order 81. HandChange then picks the bar sprite and layout for the
 * current table. Nothing changes after Start, since Update is empty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HandBar : MonoBehaviour
{
    /// <summary>
    /// One bar sprite per table, read at currTable minus one, so four entries are needed for tables
    /// 1 to 4.
    /// </summary>
    public Sprite[] hands;

    void Start()
    {
        // "##.##" drops trailing zeros: 1,234,567 shows as "1.23M", 1,500 as "1.5K" and 1,000 as
        // "1K". Each suffix starts where the smaller one would round up to 1000, so 999,995 shows
        // "1M".
        if (UGC2.Instance.coin >= 999995000)
        {
            // Dividing by a double literal keeps the fraction: 2,500,000,000 shows as "2.5B".
            transform.GetChild(1).GetComponent<TextMesh>().text = ((UGC2.Instance.coin / 1000000000.0).ToString("##.##")) + "B";
        }
        else if (UGC2.Instance.coin >= 999995)
        {
            transform.GetChild(1).GetComponent<TextMesh>().text = ((UGC2.Instance.coin / 1000000.0).ToString("##.##")) + "M";
        }
        else if (UGC2.Instance.coin >= 1000)
        {
            transform.GetChild(1).GetComponent<TextMesh>().text = ((UGC2.Instance.coin / 1000.0).ToString("##.##")) + "K";
        }
        else
        {
            transform.GetChild(1).GetComponent<TextMesh>().text = UGC2.Instance.coin.ToString();
        }
        transform.GetChild(2).GetComponent<TextMesh>().text = UGC2.Instance.userName;
        transform.GetChild(1).GetComponent<Renderer>().sortingOrder = 81;
        transform.GetChild(2).GetComponent<Renderer>().sortingOrder = 81;
        HandChange();
    }

    void Update()
    {

    }

    /// <summary>
    /// currTable 1 uses the first sprite and a lower bar at y -436, with texts at local y -0.5.
    /// Tables 2 to 4 share y -380 and local y -1.12 and differ only in sprite. Any other value,
    /// such as 0, leaves the sprite and layout as placed in the scene. Child 0 gets the same world
    /// position in every case.
    /// </summary>
    void HandChange()
    {
        switch (UGC2.Instance.currTable)
        {
            case 1:
                GetComponent<SpriteRenderer>().sprite = hands[0];
                transform.position = new Vector3(0, -436, 0);
                transform.GetChild(0).position = new Vector3(165, -481, 0);
                transform.GetChild(1).localPosition = new Vector3(2.23f, -0.5f, 0);
                transform.GetChild(2).localPosition = new Vector3(-1.06f, -0.5f, 0);
                break;
            case 2:
                GetComponent<SpriteRenderer>().sprite = hands[1];
                transform.position = new Vector3(0, -380, 0);
                transform.GetChild(0).position = new Vector3(165, -481, 0);
                transform.GetChild(1).localPosition = new Vector3(2.23f, -1.12f, 0);
                transform.GetChild(2).localPosition = new Vector3(-1.06f, -1.12f, 0);
                break;
            case 3:
                GetComponent<SpriteRenderer>().sprite = hands[2];
                transform.position = new Vector3(0, -380, 0);
                transform.GetChild(0).position = new Vector3(165, -481, 0);
                transform.GetChild(1).localPosition = new Vector3(2.23f, -1.12f, 0);
                transform.GetChild(2).localPosition = new Vector3(-1.06f, -1.12f, 0);
                break;
            case 4:
                GetComponent<SpriteRenderer>().sprite = hands[3];
                transform.position = new Vector3(0, -380, 0);
                transform.GetChild(0).position = new Vector3(165, -481, 0);
                transform.GetChild(1).localPosition = new Vector3(2.23f, -1.12f, 0);
                transform.GetChild(2).localPosition = new Vector3(-1.06f, -1.12f, 0);
                break;
        }
    }
}
