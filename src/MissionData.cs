/*
 * Holds fixed per-mission settings, looked up by switch and keeping no state. Each getter returns
 * 0 for a mission outside the four cases.
 */
using UnityEngine;

// MissionNameごとのデータ集
public class MissionData
{
    /// <summary>
    /// Every mission starts the player at distance 0.
    /// </summary>
    public float GetPlayerDistance(MissionName name)
    {
        switch (name)
        {
            case MissionName.Delivery_drug:
                return 0f;
            case MissionName.Delivery_bottle:
                return 0f;
            case MissionName.Delivery_bills:
                return 0f;
            case MissionName.Delivery_body:
                return 0f;
            default:
                return 0f;
        }
    }

    /// <summary>
    /// This is the distance to cover for each mission; because the start is 0, it is also the
    /// distance shown on the card.
    /// </summary>
    public float GetTargetDistance(MissionName name)
    {
        switch (name)
        {
            case MissionName.Delivery_drug:
                return 50f;
            case MissionName.Delivery_bottle:
                return 80f;
            case MissionName.Delivery_bills:
                return 200f;
            case MissionName.Delivery_body:
                return 300f;
            default:
                return 0f;
        }
    }

    /// <summary>
    /// The time allowed is in seconds: Delivery_body's 13 * 60 + 20 is 800 seconds, shown as 13:20
    /// on the clock.
    /// </summary>
    public int GetLeftTime(MissionName name)
    {
        switch (name)
        {
            case MissionName.Delivery_drug:
                return 10 * 60;
            case MissionName.Delivery_bottle:
                return 20 * 60;
            case MissionName.Delivery_bills:
                return 30 * 60;
            case MissionName.Delivery_body:
                return 13 * 60 + 20;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Endurance is lost per hit; it is stored under FRAGILITY and starts at 100, so Delivery_bills
    /// fails after 5 hits (100 - 5 * 18 = 10, at or below the fail line of 16).
    /// </summary>
    public int GetDamageDecline(MissionName name)
    {
        // Delivery_bottle loses the least per hit (4) and Delivery_body the most (20).
        switch (name)
        {
            case MissionName.Delivery_drug:
                return 10;
            case MissionName.Delivery_bottle:
                return 4;
            case MissionName.Delivery_bills:
                return 18;
            case MissionName.Delivery_body:
                return 20;
            default:
                return 0;
        }
    }
}
