// Stands in for HorizontalScrollSnap of the Unity UI Extensions package: a paged scroll view
// whose page starts at StartingScreen; the start's swipe command sets the page.
namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : MonoBehaviour
    {
        public int StartingScreen;
        public int _currentPage;

        // Start, not Awake: UGC sets StartingScreen in its own Awake.
        void Start()
        {
            _currentPage = StartingScreen;
        }
    }
}
