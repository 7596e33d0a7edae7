/*
 * Holds inspector-set cards and a back sprite; both methods are empty.
 */
using UnityEngine;

public class CardSort : MonoBehaviour
{


    public GameObject[] cards;
    public Sprite cardBack;





    void Update()
    {


    }

    void Sort()
    {
    }
}
