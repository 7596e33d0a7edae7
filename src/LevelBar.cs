using UnityEngine;

public class LevelBar : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // The total exp needed to reach level L is 20L² - 20L. At level 2, currentLevelExp is 40 and
        // nextLevelExp is 120, so exp 80 gives ratio 0.5 and x = -67.5.
        float nextLevel = UGC2.Instance.level + 1.0f;
        float nextLevelExp = 20 * nextLevel * nextLevel - 20 * nextLevel;
        float currentLevelExp = 20f * UGC2.Instance.level * UGC2.Instance.level - 20f * UGC2.Instance.level;
        float ratio = (nextLevelExp - UGC2.Instance.exp) / (nextLevelExp - currentLevelExp);
        // The bar slides left by the fraction still missing: a full level gives x = 0 and an empty
        // one gives x = -135.
        GetComponent<RectTransform>().localPosition = new Vector3(-ratio * 135, GetComponent<RectTransform>().localPosition.y, GetComponent<RectTransform>().localPosition.z);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
