/*
 * A UI component that relays pointer down, pointer up and drag callbacks from the EventSystem to
 * three UnityEvents, forwarding them only while the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Bradario.PotionMaker
{
    /// <summary>
    /// Listed in the Add Component menu under UI/Touch Handler, with 41 as its menu order.
    /// </summary>
    [AddComponentMenu("UI/Touch Handler", 41)]
    public sealed class TouchHandler : MonoBehaviour, IEventSystemHandler, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        public sealed class PointerEvent : UnityEvent<PointerEventData> { }

        private PointerEvent onPointerDown;
        private PointerEvent onPointerUp;
        private PointerEvent onDrag;

        public PointerEvent GetPointerDown() { return onPointerDown; }
        public void SetPointerDown(PointerEvent value) { onPointerDown = value; }
        public PointerEvent GetPointerUp() { return onPointerUp; }
        public void SetPointerUp(PointerEvent value) { onPointerUp = value; }
        public PointerEvent GetDrag() { return onDrag; }
        public void SetDrag(PointerEvent value) { onDrag = value; }

        [Collections.Lifecycle]
        private void Awake()
        {
            // Awake replaces any event set earlier and drops its listeners, so listeners must be
            // added after Awake.
            SetPointerDown(new PointerEvent());
            SetPointerUp(new PointerEvent());
            SetDrag(new PointerEvent());
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Forwards nothing while the component is disabled or after SetPointerDown was given
            // null.
            if(GetPointerDown() != null && enabled) { GetPointerDown().Invoke(eventData); }
        }
        public void OnPointerUp(PointerEventData eventData)
        {
            if(GetPointerUp() != null && enabled) { GetPointerUp().Invoke(eventData); }
        }
        public void OnDrag(PointerEventData eventData)
        {
            if(GetDrag() != null && enabled) { GetDrag().Invoke(eventData); }
        }
    }
}
