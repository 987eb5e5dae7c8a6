/*
 * Declares CarState and UIManager, which shows run progress in two rows of Images and forwards
 * time display calls to a TimeComponent. The distance row acts as a moving marker. Stage n makes
 * Image n-1 fully transparent and gives Image n the first stored sprite, so the row needs seven
 * entries, 0 to 6. The endurance row makes one of Images 1 to 6 transparent per call. A number
 * outside the listed cases changes nothing in either row. TimeInit, SetMessage and UpdateTimeText
 * pass straight through to the TimeComponent.
 */
using UnityEngine;
using UnityEngine.UI;

public enum CarState
{
    NORMAL,
    CRASHED
}

public class UIManager : MonoBehaviour
{
    //距離 距離用Image
    [SerializeField]
    private Image[] DistIndicator;
    //体力 体力用Image
    [SerializeField]
    private Image[] EnduIndicator;
    /// <summary>
    /// Only entry 0 is read, as the marker sprite.
    /// </summary>
    [SerializeField]
    private Sprite[] ImageStorage;

    [SerializeField]
    TimeComponent _timeComponent;


    public void ChangeDistIndicator(int num)
    {
        switch (num)
        {
            case 0:
                DistIndicator[0].sprite = ImageStorage[0]; break;
            case 1:
                // Color (0,0,0,0) has zero alpha, which hides the previous marker while the next
                // one takes the sprite.
                DistIndicator[0].color = new Color(0, 0, 0, 0); 
                DistIndicator[1].sprite = ImageStorage[0]; break;
            case 2:
                DistIndicator[1].color = new Color(0, 0, 0, 0);
                DistIndicator[2].sprite = ImageStorage[0]; break;
            case 3:
                DistIndicator[2].color = new Color(0, 0, 0, 0);
                DistIndicator[3].sprite = ImageStorage[0]; break;
            case 4:
                DistIndicator[3].color = new Color(0, 0, 0, 0);
                DistIndicator[4].sprite = ImageStorage[0]; break;
            case 5:
                DistIndicator[4].color = new Color(0, 0, 0, 0);
                DistIndicator[5].sprite = ImageStorage[0]; break;
            case 6:
                DistIndicator[5].color = new Color(0, 0, 0, 0);
                DistIndicator[6].sprite = ImageStorage[0]; break;
        }
    }

    /// <summary>
    /// Each call hides one Image, so showing a lower band means calling this once per number, as
    /// the presenter does.
    /// </summary>
    public void ChangeEnduIndicator(int num)
    {
        switch (num)
        {
            case 1:
                EnduIndicator[1].color = new Color(0, 0, 0, 0); break;
            case 2:
                EnduIndicator[2].color = new Color(0, 0, 0, 0); break;
            case 3:
                EnduIndicator[3].color = new Color(0, 0, 0, 0); break;
            case 4:
                EnduIndicator[4].color = new Color(0, 0, 0, 0); break;
            case 5:
                EnduIndicator[5].color = new Color(0, 0, 0, 0); break;
            case 6:
                EnduIndicator[6].color = new Color(0, 0, 0, 0); break;
        }
    }

    /// <summary>
    /// Receives the saved time limit once, from GameScenePresenter.Init.
    /// </summary>
    public void TimeInit(int time)
    {
        _timeComponent.Init(time);
    }


    public void SetMessage(string message)
    {
        _timeComponent.ChangeMessageText(message);
    }


    public void UpdateTimeText(int time)
    {
        _timeComponent.UpdateTimeText(time);
    }
}
