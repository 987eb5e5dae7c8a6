/*
 * Reports the steering slider's value to OnTurnHandleListener every fixed step; ResetHandle sets
 * the slider back to 0.
 */
using UnityEngine;
using UnityEngine.UI;

// ハンドルの制御
public class SliderController : MonoBehaviour
{
    Slider _handleSlider;

    float turningPower;

    public System.Action<float> OnTurnHandleListener;

    void Start()
    {
        _handleSlider = GetComponent<Slider>();
        _handleSlider.value = turningPower;
    }

    void FixedUpdate()
    {
        TurnHandle();
    }

    public void TurnHandle() 
    {
        // The value is sent even when it has not changed, so holding the slider off centre keeps
        // turning the car.
        OnTurnHandleListener?.Invoke(_handleSlider.value);
    }

    public void ResetHandle()
    {
        turningPower = 0f;
        _handleSlider.value = turningPower;
    }
}
