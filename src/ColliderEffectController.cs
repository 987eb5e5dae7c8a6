/*
 * Any trigger entry on this collider knocks the car back, toward negative x when isRight is set
 * and toward positive x otherwise.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;

// CarColliderと衝突したときの処理
public class ColliderEffectController : MonoBehaviour
{
    BoxCollider _boxCol;

    [SerializeField]
    bool isRight;

    [SerializeField]
    CarController carController; // 車に渡す力の制御を行う

    void Start()
    {
        this.OnTriggerEnterAsObservable().Subscribe(
            _ => carController.DamageEffect(isRight)
        );
    }
}
