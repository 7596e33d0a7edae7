using UnityEngine;
using UnityEngine.UI;


    /// <summary>
    /// Sets its own Text once in Start; later bet changes are not reflected.
    /// </summary>
    public class AreYouSure : MonoBehaviour
    {
	    // Use this for initialization
	        void Start () {
            // Needs a Text component on this GameObject, or GetComponent returns null.
            transform.GetComponent<Text> ().text = "You will lose "+UGC2.Instance.bet.ToString()+" coins. Do you really want to quit?";
    	}	
	// Update is called once per frame
	void Update () {
		
    }
    }
