using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class jumpingbox : MonoBehaviour
{
    bool jumping;

    void Start()
    {

    }

    void Update()
    {
        if (!jumping)
            StartCoroutine(jump());
    }

    void OnDisable()
    {
        // Deactivating the box stops its jump; the next Update starts a new one.
        jumping = false;
    }

    /// <summary>
    /// The box rises for half a second, drops back in the next half and rests before the next
    /// jump.
    /// </summary>
    IEnumerator jump()
    {
        jumping = true;
        iTween.MoveTo(gameObject, new Vector3(-817f, -400f, 0f), 0.5f);
        iTween.ScaleTo(gameObject, new Vector3(0.35f, 0.35f, 0f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(gameObject, new Vector3(-817f, -410f, 0f), 0.5f);
        iTween.ScaleTo(gameObject, new Vector3(0.3f, 0.3f, 0f), 0.5f);
        yield return new WaitForSeconds(2);
        jumping = false;
    }
}
