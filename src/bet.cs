using UnityEngine;



public class bet : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

        // Sorting order 18 keeps this text above lower-ordered sprites.
        transform.GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 18;



    }

    // Update is called once per frame
    void Update()
    {

        // This is rebuilt every frame, so bet changes show without an explicit refresh.
        transform.GetComponent<TextMesh>().text = "BET:  " + UGC2.Instance.bet;

    }
}
