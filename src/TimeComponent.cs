/*
 * Shows a label and a remaining time, given in seconds, as minutes and two-digit seconds.
 */
using UnityEngine;
using UnityEngine.UI;

// 残り時間制御
public class TimeComponent : MonoBehaviour
{
    [SerializeField]
    Text messageText;

    [SerializeField]
    Text timeText;

    public void Init(int time)
    {
        ChangeMessageText("TimeLimit");
        UpdateTimeText(time);
    }

    public void ChangeMessageText(string message)
    {
        messageText.text = message;
    }

    public void UpdateTimeText(int num)
    {
        // For example, 800 gives 13:20, 65 gives 1:05 and 600 gives 10:00.
        int m = num / 60;
        int s = num % 60;

        if(s == 0)
        {
            timeText.text = m.ToString() + ":00";
        } else
        {
            timeText.text = m.ToString() + ":" + s.ToString("00");
        }
    }
}
