/*
 * Sets this object's renderer sorting order to 13 at start, below renderers at order 15.
 */
using UnityEngine;

public class text2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Renderer>().sortingOrder = 13;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
