/*
 * Moves a cursor by how far the pointer has been dragged since it went down. The pointer events
 * come from a trigger component added in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

// 自作のパッドコントローラー
public class PadControllComponent : MonoBehaviour
{
    [SerializeField]
    RectTransform _cursor;

    Vector2 inputStart;

    Vector2 inputDrag;

    void Awake()
    {
        // PointerEvents コンポーネントを追加する
        var pointerEvents = gameObject.AddComponent<ObservableEventTrigger>();

        // PointerDown のイベントハンドラを登録する
        pointerEvents
            .OnPointerDownAsObservable()
            .Subscribe(pointerEventData => {
                inputStart = pointerEventData.position;
            });

        // Drag のイベントハンドラを登録する
        pointerEvents
            .OnDragAsObservable()
            .Subscribe(pointerEventData => {
                inputDrag = pointerEventData.position;
                // The cursor takes the offset from the press point: a press at (100, 200) and a
                // drag at (130, 180) put the cursor at (30, -20).
                var delta = inputDrag - inputStart;
                _cursor.anchoredPosition = new Vector2(delta.x, delta.y);
                Debug.Log(_cursor.anchoredPosition);
            });
    }
}
