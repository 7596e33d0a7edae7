/*
 * Sets this object's renderer sorting order to 15 at start, so it draws above lower-ordered
 * renderers.
 */
using UnityEngine;

public class text : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Renderer>().sortingOrder = 15;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
