/*
 * Routes Unity pointer, selection and drag events on its GameObject to public delegate fields.
 * Each delegate receives the GameObject, and the drag ones also receive the event data. Callers
 * obtain the component with Get and assign the delegates they need; unassigned delegates are
 * skipped. The pointer and selection overrides replace EventTrigger's handling, while the drag
 * overrides call the base first, so entries configured in EventTrigger's list still run.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityGameMain.MonoScripts
{
    public class EventTriggerListener : EventTrigger
    {
        public Action<GameObject> onClick;
        public Action<GameObject> onDown;
        public Action<GameObject> onEnter;
        public Action<GameObject> onExit;
        public Action<GameObject> onUp;
        public Action<GameObject> onSelect;
        public Action<GameObject> onUpdateSelect;
        public Action<GameObject, PointerEventData> onBeginDrag;
        public Action<GameObject, PointerEventData> onDrag;
        public Action<GameObject, PointerEventData> onEndDrag;

        public static EventTriggerListener Get(GameObject go)
        {
            // Obtained through the GetOrAddComponent extension on go; callers then assign
            // delegates on the returned component.
            return go.GetOrAddComponent<EventTriggerListener>();
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            // Base is not called here, so EventTrigger entries for this event do not fire.
            if (onClick != null) onClick(gameObject);
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            if (onDown != null) onDown(gameObject);
        }

        public override void OnPointerEnter(PointerEventData eventData)
        {
            if (onEnter != null) onEnter(gameObject);
        }

        public override void OnPointerExit(PointerEventData eventData)
        {
            if (onExit != null) onExit(gameObject);
        }

        public override void OnPointerUp(PointerEventData eventData)
        {
            if (onUp != null) onUp(gameObject);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            if (onSelect != null) onSelect(gameObject);
        }

        public override void OnUpdateSelected(BaseEventData eventData)
        {
            if (onUpdateSelect != null) onUpdateSelect(gameObject);
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            base.OnBeginDrag(eventData);
            if (onBeginDrag != null) onBeginDrag(gameObject, eventData);
        }

        public override void OnDrag(PointerEventData eventData)
        {
            base.OnDrag(eventData);
            if (onDrag != null) onDrag(gameObject, eventData);
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            base.OnEndDrag(eventData);
            if (onEndDrag != null) onEndDrag(gameObject, eventData);
        }
    }
}
