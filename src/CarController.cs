/*
 * Moves the player car sideways with eased motion and plays a timed hit effect. Steering input and
 * knock-backs only change the target ObjectPosition. Each fixed step FollowerPosition closes part
 * of the gap to that target and is copied to the transform, and the car is yawed by how far it
 * still lags. A hit shifts the target by 0.8, raises OnDamageListener and sets a front-view
 * material float to 1 for 1000 ms.
 */
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

// 車のマテリアル，位置に関する処理
public class CarController : MonoBehaviour
{
    Vector3 ObjectPosition;
    Vector3 FollowerPosition;

    public event System.Action OnDamageListener;
    [SerializeField]
    RawImage _frontView;
    [SerializeField]
    SliderController _sliderController;

    /// <summary>
    /// This is the fraction of the remaining gap covered per fixed step, so a gap of 1.0 shrinks to
    /// 0.95 after one step.
    /// </summary>
    const float easing = 0.05f;

    void Start()
    {
        transform.position = new Vector3(0f, 0.5f, 0f);

        // Target and follower start equal to the transform, so the car neither drifts nor tilts on
        // the first steps.
        ObjectPosition = new Vector3(0f, 0.5f, 0f);
        FollowerPosition = new Vector3(0f, 0.5f, 0f);

        _sliderController.OnTurnHandleListener += (float turningPower) => TurnHandle(turningPower);
    }

    void FixedUpdate()
    {
        FollowerPosition += (ObjectPosition - FollowerPosition) * easing;
        transform.position = FollowerPosition;
        // Yaw is 10 degrees per unit of lag, so a 0.8 knock-back first turns the car about 8
        // degrees and it straightens as the gap closes.
        transform.rotation = Quaternion.Euler(0, 10 * (this.ObjectPosition.x - this.FollowerPosition.x), 0);
    }

    // SliderControllerから呼び出される(MVRPの形成)
    public void TurnHandle(float tp)
    {
        // SliderController calls this every fixed step with the slider value, so the value acts as
        // a sideways speed rather than a position.
        ObjectPosition += new Vector3(tp, 0f, 0f);
    }

    // ColliderEffectControllerから呼び出される(MVRPの形成)
    // 1000ms
    public async void DamageEffect(bool isR)
    {
        // When isR is true the target is pushed toward negative x, otherwise toward positive x;
        // the two branches are otherwise the same.
        if(isR)
        {
            ObjectPosition += new Vector3(-0.8f, 0f, 0f);
            OnDamageListener?.Invoke(); // remove one endurance
            _frontView.material.SetFloat("Vector1_e969", 1);
            await Task.Delay(1000);
            _frontView.material.SetFloat("Vector1_e969", 0);
        } else
        {
            ObjectPosition += new Vector3(0.8f, 0f, 0f);
            OnDamageListener?.Invoke(); // remove one endurance
            _frontView.material.SetFloat("Vector1_e969", 1);
            await Task.Delay(1000);
            _frontView.material.SetFloat("Vector1_e969", 0);
        }
    }
}
