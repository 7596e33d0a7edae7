using UnityEngine;

public class discardText : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // A sorting order of 21 draws this renderer above lower-ordered sprites on its layer.
        GetComponent<Renderer>().sortingOrder = 21;
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
