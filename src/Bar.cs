using UnityEngine;

public class Bar : MonoBehaviour
{
    public GameObject betText;


    // Use this for initialization
    void Start()
    {


        // Sorting order 18 keeps the bet text drawn above lower-ordered sprites in the scene.
        betText.GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 18;

    }

    // Update is called once per frame
    void Update()
    {

    }
}
