/*
 * Turns taps in fixed screen-pixel zones into page jumps on a HorizontalScrollSnap. Three zones on
 * the left step back 3, 2 or 1 pages, and three on the right step forward 1, 2 or 3. The zones are
 * raw pixel coordinates, so they line up with the layout only at the resolution they were measured
 * for.
 */
using UnityEngine;
using UnityEngine.UI.Extensions;
using DG.Tweening;
using UnityEngine.UI;

public class SelectProfile : MonoBehaviour
{
    public GameObject horizontal;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update(){
        // A tap pages once, on the frame the touch begins, however long the finger stays.
        if (Input.touchCount == 0 || Input.touches[0].phase != TouchPhase.Began)
            return;
        Touch touch = Input.touches[0];
        Vector3 touchPos = touch.position;
        touchPos.z = 50;
        
        // Taps count only inside the vertical band from 261 to 484 pixels.
        if(touchPos.y <= 484f && touchPos.y >= 261f){
            
            // Each backward guard keeps the page non-negative; for example, a jump of 3 needs page
            // 3 or higher and lands on page 0 at the lowest.
            if(touchPos.x >= 174f && touchPos.x <= 328f && horizontal.GetComponent<HorizontalScrollSnap>()._currentPage >= 3){
                horizontal.GetComponent<HorizontalScrollSnap>()._currentPage -= 3;
            }
            else if(touchPos.x >= 410f && touchPos.x <= 565f && horizontal.GetComponent<HorizontalScrollSnap>()._currentPage >= 2){
                horizontal.GetComponent<HorizontalScrollSnap>()._currentPage -= 2;
            }
            else if(touchPos.x >= 649f && touchPos.x <= 808f && horizontal.GetComponent<HorizontalScrollSnap>()._currentPage >= 1){
                horizontal.GetComponent<HorizontalScrollSnap>()._currentPage -= 1;
            }
            else if(touchPos.x >= 1124f && touchPos.x <= 1278f && horizontal.GetComponent<HorizontalScrollSnap>()._currentPage <= 10){
                horizontal.GetComponent<HorizontalScrollSnap>()._currentPage += 1;
            }
            else if(touchPos.x >= 1360f && touchPos.x <= 1520f && horizontal.GetComponent<HorizontalScrollSnap>()._currentPage <= 9){
                horizontal.GetComponent<HorizontalScrollSnap>()._currentPage += 2;
            }
            else if(touchPos.x >= 1598f && touchPos.x <= 1755f && horizontal.GetComponent<HorizontalScrollSnap>()._currentPage <= 8){
                horizontal.GetComponent<HorizontalScrollSnap>()._currentPage +=3;
            }
        }
    }
}
