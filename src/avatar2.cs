using UnityEngine;

public class avatar2 : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

        // This depends on UGC2.Instance already existing when this Start runs.
        GetComponent<SpriteRenderer>().sprite = UGC2.Instance.player_2; 
     

    }

    // Update is called once per frame
    void Update()
    {

    }
}
