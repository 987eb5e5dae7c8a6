using UnityEngine;
using UniRx;

// ホーム画面の車の発進処理
public class HomeCarComponent : MonoBehaviour
{
    public Subject<Unit> gameStartSubject = new Subject<Unit>();

    bool isDeparting;

    // There is no animation asset, so the car drives itself off, as RoadController moves the road.
    void FixedUpdate()
    {
        if (!isDeparting)
        {
            return;
        }

        transform.position += new Vector3(0f, 0f, 0.4f);

        // Out of view at z 40, where the road loop also ends; the scene may load once.
        if (transform.position.z >= 40f)
        {
            isDeparting = false;
            gameStartSubject.OnNext(Unit.Default);
        }
    }

    public void StartGameAnimation()
    {
        isDeparting = true;
    }
}
