/*
 * Draws a random mission for a card and remembers the last one drawn; Reset sets it back to
 * Delivery_drug.
 */
using UnityEngine;
using UniRx;

public class HomePresenter
{
    public MissionName missionName;

    public void Reset()
    {
        missionName = MissionName.Delivery_drug;
    }

    // cardComponentの初期値にわたす
    public MissionName GetMissionData()
    {
        MissionName name = EnumUtility.GetRandom<MissionName>();
        missionName = name;
        return name;
    }
}
