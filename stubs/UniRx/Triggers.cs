// Replacement of UniRx.Triggers (UniRx is not served on NuGet), written from its callers: each
// trigger is a component that turns an engine message into a stream, completed when it is destroyed.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UniRx.Triggers
{
    public class ObservableUpdateTrigger : MonoBehaviour
    {
        internal readonly Subject<Unit> update = new Subject<Unit>();

        void Update() => update.OnNext(Unit.Default);
        void OnDestroy() => update.OnCompleted();
    }

    public class ObservableFixedUpdateTrigger : MonoBehaviour
    {
        internal readonly Subject<Unit> fixedUpdate = new Subject<Unit>();

        void FixedUpdate() => fixedUpdate.OnNext(Unit.Default);
        void OnDestroy() => fixedUpdate.OnCompleted();
    }

    public class ObservableTriggerTrigger : MonoBehaviour
    {
        internal readonly Subject<Collider> triggerEnter = new Subject<Collider>();

        void OnTriggerEnter(Collider other) => triggerEnter.OnNext(other);
        void OnDestroy() => triggerEnter.OnCompleted();
    }

    public class ObservableEventTrigger : MonoBehaviour, IPointerDownHandler, IDragHandler
    {
        readonly Subject<PointerEventData> pointerDown = new Subject<PointerEventData>();
        readonly Subject<PointerEventData> drag = new Subject<PointerEventData>();

        public IObservable<PointerEventData> OnPointerDownAsObservable() => pointerDown;
        public IObservable<PointerEventData> OnDragAsObservable() => drag;
        public void OnPointerDown(PointerEventData eventData) => pointerDown.OnNext(eventData);
        public void OnDrag(PointerEventData eventData) => drag.OnNext(eventData);

        void OnDestroy()
        {
            pointerDown.OnCompleted();
            drag.OnCompleted();
        }
    }

    public static class ObservableTriggerExtensions
    {
        public static IObservable<Unit> UpdateAsObservable(this Component component) => Trigger<ObservableUpdateTrigger>(component).update;
        public static IObservable<Unit> FixedUpdateAsObservable(this Component component) => Trigger<ObservableFixedUpdateTrigger>(component).fixedUpdate;
        public static IObservable<Collider> OnTriggerEnterAsObservable(this Component component) => Trigger<ObservableTriggerTrigger>(component).triggerEnter;

        static T Trigger<T>(Component component) where T : Component, new() => component.GetComponent<T>() ?? component.gameObject.AddComponent<T>();
    }
}
