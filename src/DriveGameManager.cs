/*
 * Tracks the player car's speed as a step from 0 to 8. Each fixed update adds one to a gauge, and
 * every 500 ticks the step rises by one. A damage event from the car publishes 10 on
 * OnDamageSubject, takes two steps off and clears the gauge. Every step adds 0.05 to the base 0.3:
 * the total goes to nowSpeed, and the added part goes to speedReactiveProp. The speed controller's
 * gauge and indicator follow each change, and SceneChange plays the modal's success or fail
 * animation.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using System;

public class DriveGameManager : MonoBehaviour
{
    [SerializeField]
    CarController PlayerCar;
    [SerializeField]
    SpeedController _speedCtl;
    [SerializeField]
    ModalComponent _modal;

    public IObservable<int> OnDamageSubject => damageSubject;

    Subject<int> damageSubject = new Subject<int>();
    public FloatReactiveProperty speedReactiveProp;
    public float nowSpeed = 0.3f;
    float nativeSpeed = 0.3f;
    float addSpeed;
    /// <summary>
    /// Current speed step, for example step 4 gives addSpeed 0.2 and nowSpeed 0.5.
    /// </summary>
    int speedInterface;
    /// <summary>
    /// Fixed-update ticks counted since the last step change.
    /// </summary>
    int speedGauge;
    private void Awake()
    {
        PlayerCar.OnDamageListener += () => 
        { 
            // Listeners receive 10, but GameScenePresenter ignores this value and reads FRAGILITY
            // instead.
            damageSubject.OnNext(10);
            // A hit costs two speed steps, floored at zero, slows the car to match, and discards
            // progress toward the next step.
            speedInterface -= 2;
            if (speedInterface < 0)
            {
                speedInterface = 0;
            }
            speedGauge = 0;
            addSpeed = speedInterface * 0.05f;
            _speedCtl.IndicatorChange(speedInterface);
            nowSpeed = nativeSpeed + addSpeed;
            speedReactiveProp.Value = addSpeed;
        };   
    }
    // Start is called before the first frame update
    void Start()
    {
        // AddTo(this) ends the tick subscription together with this component.
        this.FixedUpdateAsObservable().Subscribe(_ => 
        {
            // At step 8 the gauge stops filling and the speed holds at 0.7.
            if(speedInterface >= 8)
            {
                return;
            } 

            speedGauge++;
            _speedCtl.GaugeChange(speedGauge);
            if(speedGauge >= 500)
            {
                speedGauge = 0;
                speedInterface++;
                addSpeed = speedInterface * 0.05f;
                _speedCtl.IndicatorChange(speedInterface);
                nowSpeed = nativeSpeed + addSpeed;
                speedReactiveProp.Value = addSpeed;
            }
        }).AddTo(this);
    }

    public void SceneChange(bool isClear)
    {
        if(isClear)
        {
            _modal.SuccessAnim();
        }
        else
        {
            _modal.FailAnim();
        }
    }
}
