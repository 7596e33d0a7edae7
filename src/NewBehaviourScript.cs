using UnityEngine;
using UnityEngine.UI;

public class NewBehaviourScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }


    // Update is called once per frame
    void Update()
    {
        // Rewritten every frame, so exp changes show at once.
        transform.gameObject.GetComponent<Text>().text = UGC2.Instance.exp.ToString();
    }
}
