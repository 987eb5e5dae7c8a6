/*
 * Holds a run's distance, target, endurance and time as reactive values so their changes can be
 * observed. Endurance starts at 100. The other three stay null until SetProperty is called, which
 * must happen before DistanceUpdate or DeclineLeftTime.
 */
using UnityEngine;
using UniRx;

// 結果算出用にスコアを記録しているReactiveProperty
public class Status
{
    public FloatReactiveProperty playerDistance;
    public FloatReactiveProperty targetDistance;
    public IntReactiveProperty endurance = new IntReactiveProperty(100);
    public IntReactiveProperty leftTime;

    public void SetProperty(float d, float t, int time)
    {
        // SetProperty creates new properties, so subscriptions to earlier instances do not see
        // these values.
        playerDistance = new FloatReactiveProperty(d);
        targetDistance = new FloatReactiveProperty(t);
        leftTime = new IntReactiveProperty(time);
    }

    public void DistanceUpdate(float speed)
    {
        // A speed of 2 adds 0.4 to the distance.
        playerDistance.Value += speed / 5;
    }

    public void DeclineLeftTime()
    {
        leftTime.Value--;
    }

    public void Damage(int d)
    {
        endurance.Value -= d;
    }
}
