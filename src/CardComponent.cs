/*
 * Shows one mission choice as a clickable card and reports the choice. Init stores the mission,
 * picks its icon material and fills the distance and time texts from MissionData. A click then
 * pushes the stored mission through missionNameSubject to whoever has subscribed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

public class CardComponent : MonoBehaviour
{
    Button missionCard;

    [SerializeField]
    Image icon2;

    [SerializeField]
    Text distText;

    [SerializeField]
    Text timeText;

    [SerializeField]
    Material _drug;
    [SerializeField]
    Material _bottle;
    [SerializeField]
    Material _bills;
    [SerializeField]
    Material _body;

    MissionData _missionData;

    private MissionName missionName { get; set; }

    void Start()
    {
        missionCard = GetComponent<Button>();
        missionCard.onClick.AsObservable().Subscribe(_ => {
            missionNameSubject.OnNext(missionName);
        }).AddTo(this);
    }

    /// <summary>
    /// The subject is created with the object, so subscribers can attach before Start runs.
    /// </summary>
    public Subject<MissionName> missionNameSubject = new Subject<MissionName>();

    public void Init(MissionName name)
    {
        _missionData = new MissionData();
        missionCard = GetComponent<Button>();
        missionName = name;

        // A mission outside the four cases leaves the icon material unchanged.
        switch(missionName)
        {
            case MissionName.Delivery_drug:
                icon2.material = _drug;
                break;
            case MissionName.Delivery_bottle:
                icon2.material = _bottle;
                break;
            case MissionName.Delivery_bills:
                icon2.material = _bills;
                break;
            case MissionName.Delivery_body:
                icon2.material = _body;
                break;
        }

        SetParameter();
    }

    void SetParameter()
    {
        // The shown distance is player distance minus target distance, displayed as a whole number
        // without its sign: for Delivery_bills, 0 - 200 = -200 is displayed as 200.
        float dist = _missionData.GetPlayerDistance(missionName) - _missionData.GetTargetDistance(missionName);
        distText.text = (Math.Abs(Mathf.FloorToInt(dist))).ToString();
        int sec = _missionData.GetLeftTime(missionName);
        // Integer division drops the leftover seconds, so Delivery_body's 800 seconds shows as 13.
        int min = sec / 60;
        timeText.text = min.ToString();
    }
}
