/*
 * Draws the gear lamps and the speed gauge. IndicatorChange lights the first n of seven indicator
 * images with the on material and sets the rest to the off material. GaugeChange writes a whole
 * number into the gauge slider. Both methods only change visuals and store no value of their own.
 */
using UnityEngine;
using UnityEngine.UI;

// ギアとゲージの描画制御
public class SpeedController : MonoBehaviour
{
    /// <summary>
    /// The array must hold at least seven images, since every case writes indexes 0 to 6.
    /// </summary>
    [SerializeField]
    Image[] speedIndicator;
    [SerializeField]
    Material _speedOn;
    [SerializeField]
    Material _speedOff;
    [SerializeField]
    Slider _gauge;

    /// <summary>
    /// n is the count of lit lamps counted from index 0: n = 3 lights lamps 0 to 2 and turns lamps
    /// 3 to 6 off.
    /// </summary>
    public void IndicatorChange(int n)
    {
        // Each case sets all seven images, so lowering the level clears the upper lamps: going
        // from 5 to 2 turns lamps 2 to 4 off.
        switch (n)
        {
            // A level of 0 turns every lamp off.
            case 0:
                speedIndicator[0].material = _speedOff;
                speedIndicator[1].material = _speedOff;
                speedIndicator[2].material = _speedOff;
                speedIndicator[3].material = _speedOff;
                speedIndicator[4].material = _speedOff;
                speedIndicator[5].material = _speedOff;
                speedIndicator[6].material = _speedOff;
                break;
            case 1:
                speedIndicator[0].material = _speedOn;
                speedIndicator[1].material = _speedOff;
                speedIndicator[2].material = _speedOff;
                speedIndicator[3].material = _speedOff;
                speedIndicator[4].material = _speedOff;
                speedIndicator[5].material = _speedOff;
                speedIndicator[6].material = _speedOff;
                break;
            case 2:
                speedIndicator[0].material = _speedOn;
                speedIndicator[1].material = _speedOn;
                speedIndicator[2].material = _speedOff;
                speedIndicator[3].material = _speedOff;
                speedIndicator[4].material = _speedOff;
                speedIndicator[5].material = _speedOff;
                speedIndicator[6].material = _speedOff;
                break;
            case 3:
                speedIndicator[0].material = _speedOn;
                speedIndicator[1].material = _speedOn;
                speedIndicator[2].material = _speedOn;
                speedIndicator[3].material = _speedOff;
                speedIndicator[4].material = _speedOff;
                speedIndicator[5].material = _speedOff;
                speedIndicator[6].material = _speedOff;
                break;
            case 4:
                speedIndicator[0].material = _speedOn;
                speedIndicator[1].material = _speedOn;
                speedIndicator[2].material = _speedOn;
                speedIndicator[3].material = _speedOn;
                speedIndicator[4].material = _speedOff;
                speedIndicator[5].material = _speedOff;
                speedIndicator[6].material = _speedOff;
                break;
            case 5:
                speedIndicator[0].material = _speedOn;
                speedIndicator[1].material = _speedOn;
                speedIndicator[2].material = _speedOn;
                speedIndicator[3].material = _speedOn;
                speedIndicator[4].material = _speedOn;
                speedIndicator[5].material = _speedOff;
                speedIndicator[6].material = _speedOff;
                break;
            case 6:
                speedIndicator[0].material = _speedOn;
                speedIndicator[1].material = _speedOn;
                speedIndicator[2].material = _speedOn;
                speedIndicator[3].material = _speedOn;
                speedIndicator[4].material = _speedOn;
                speedIndicator[5].material = _speedOn;
                speedIndicator[6].material = _speedOff;
                break;
            // 7 is the top level, with all lamps on; values below 0 or above 7 match no case and
            // leave the lamps as they were.
            case 7:
                speedIndicator[0].material = _speedOn;
                speedIndicator[1].material = _speedOn;
                speedIndicator[2].material = _speedOn;
                speedIndicator[3].material = _speedOn;
                speedIndicator[4].material = _speedOn;
                speedIndicator[5].material = _speedOn;
                speedIndicator[6].material = _speedOn;
                break;
        }
    }

    /// <summary>
    /// The int becomes the slider value, and Unity's Slider keeps it within its own minimum and
    /// maximum.
    /// </summary>
    public void GaugeChange(int g)
    {
        _gauge.value = g;
    }
}
