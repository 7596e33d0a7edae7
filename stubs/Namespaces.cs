// Namespaces the scripts import but use nothing from (DOTween, Recyclable Scroll Rect, UI
// Extensions' cylinder scroller, UnityEvents, the event system): one internal type each.
namespace DG.Tweening { internal class DGTweeningNamespace { } }
namespace PolyAndCode.UI { internal class PolyAndCodeUINamespace { } }
namespace UnityEngine.UI.Extensions.UICylinderScroller { internal class UICylinderScrollerNamespace { } }
namespace UnityEngine.Events { internal class UnityEventsNamespace { } }
namespace UnityEngine.EventSystems { internal class EventSystemsNamespace { } }
