/*
 * Resets the object's rotation, then turns it one degree clockwise about Z per frame, so the spin
 * speed follows the frame rate.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
   

    // Start is called before the first frame update
    void Start()
    {
        transform.rotation = Quaternion.identity;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0, 0,-1));
    }
}
