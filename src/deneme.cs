using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the days passed, as reported by UGC2.GetDaysPassed, every frame.
/// </summary>
public class deneme : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        transform.GetComponent<Text>().text = UGC2.GetDaysPassed().ToString();
    }
}
