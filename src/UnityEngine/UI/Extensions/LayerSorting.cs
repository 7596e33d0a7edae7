using UnityEngine;

namespace UnityEngine.UI.Extensions
{
    public class LayerSorting : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Sets the sorting layers of a played card around layerOut, then advances it by 4. A joker
        /// has six child renderers and other cards have eight.
        /// </summary>
        public void CardHasSailed()
        {
            if (GetComponent<CardTouch>().suit == "joker")
            {
                transform.GetChild(0).GetComponent<Renderer>().sortingOrder = UGC2.Instance.layerOut + 1;
                transform.GetChild(1).GetComponent<Renderer>().sortingOrder = UGC2.Instance.layerOut + 2;
                transform.GetChild(2).GetComponent<Renderer>().sortingOrder = UGC2.Instance.layerOut - 1;
                transform.GetChild(3).GetComponent<Renderer>().sortingOrder = UGC2.Instance.layerOut - 1;

                transform.GetChild(4).GetComponent<Renderer>().sortingOrder = UGC2.Instance.layerOut;

                transform.GetChild(5).GetComponent<Renderer>().sortingOrder = UGC2.Instance.layerOut + 1;

            }
            else
            {
                transform.GetChild(0).GetComponent<Renderer>().sortingOrder = UGC2.Instance.layerOut + 1;
                transform.GetChild(1).GetComponent<Renderer>().sortingOrder = UGC2.Instance.layerOut + 2;
                transform.GetChild(2).GetComponent<Renderer>().sortingOrder = UGC2.Instance.layerOut;
                transform.GetChild(3).GetComponent<Renderer>().sortingOrder = UGC2.Instance.layerOut;

                transform.GetChild(4).GetComponent<Renderer>().sortingOrder = UGC2.Instance.layerOut - 1;
                transform.GetChild(5).GetComponent<Renderer>().sortingOrder = UGC2.Instance.layerOut - 1;

                transform.GetChild(6).GetComponent<Renderer>().sortingOrder = UGC2.Instance.layerOut + 1;
                transform.GetChild(7).GetComponent<Renderer>().sortingOrder = UGC2.Instance.layerOut ;

            }
            // With a step of 4 and a span of layerOut - 1 to layerOut + 2, the first card uses
            // layers 2 to 5 and the next uses 6 to 9.
            UGC2.Instance.layerOut += 4;
        }
    }
}
