using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class jumpingbox : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        StartCoroutine(jump());
    }

    /// <summary>
    /// Both move and scale tweens are issued in the same frame; the wait only delays the end of the
    /// coroutine.
    /// </summary>
    IEnumerator jump()
    {
        iTween.MoveTo(gameObject, new Vector3(-817f, -400f, 0f), 0.5f);
        iTween.ScaleTo(gameObject, new Vector3(0.35f, 0.35f, 0f), 0.5f);
        
        iTween.MoveTo(gameObject, new Vector3(-817f, -410f, 0f), 0.5f);
        iTween.ScaleTo(gameObject, new Vector3(0.3f, 0.3f, 0f), 0.5f);
        yield return new WaitForSeconds(2);
    }
}
