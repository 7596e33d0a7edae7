/*
 * Closes the level panel when a single touch lands on this object's 2D box collider. It plays the
 * canvas's "level close" animation, shrinks the panel's second child to near-zero scale and hides
 * its first child.
 */
using UnityEngine;
using UnityEngine.UI;

public class Close : MonoBehaviour {

    bool istouch;
    public GameObject level;
    public GameObject canvas;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {


        if (Input.touchCount == 1 && gameObject.activeInHierarchy == true)
        {
            Touch t = Input.touches[0];
            Vector3 screenPoint = t.position;
            // ScreenToWorldPoint treats z as the distance in front of the camera.
            screenPoint.z = 50f;
            var touchedPoint = Camera.main.ScreenToWorldPoint(screenPoint);
            if (GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchedPoint))
            {
                canvas.GetComponent<Animator>().Play("level close");
                level.transform.GetChild(1).localScale = new Vector3(.0001f, .0001f, 1);
                level.transform.GetChild(0).gameObject.SetActive(false);


            }
        }

        
    }
}
