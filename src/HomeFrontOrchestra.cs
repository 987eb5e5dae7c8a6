/*
 * Runs the home screen. Start clears the stored mission values, gives each of the three cards a
 * randomly drawn mission and listens for card clicks. A click writes that mission's distances,
 * time and damage per hit to PlayerPrefs and starts the car animation. When the car component's
 * gameStartSubject fires, the ingame scene is loaded.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using UnityEngine.SceneManagement;

public class HomeFrontOrchestra : MonoBehaviour
{
    MissionName decidedMissionName;

    [Header("InWorldSpace")]

    [SerializeField]
    HomeCarComponent homeCarComponent;

    [Header("InCanvas")]

    [SerializeField]
    CardComponent _card1;
    [SerializeField]
    CardComponent _card2;
    [SerializeField]
    CardComponent _card3;

    HomePresenter homePresenter = new HomePresenter();
    MissionData missionData = new MissionData();

    void Start()
    {
        // The keys are cleared first, so no values from an earlier run remain until a card is
        // chosen.
        Reset();
        homePresenter.Reset();

        homeCarComponent.gameStartSubject.Subscribe(_ => {
            SceneManager.LoadScene("ingame");
        }).AddTo(this);

        _card1.Init(homePresenter.GetMissionData());
        _card2.Init(homePresenter.GetMissionData());
        _card3.Init(homePresenter.GetMissionData());

        _card1.missionNameSubject.Subscribe(n => {
            GotoIngame(n);
        }).AddTo(this);

        _card2.missionNameSubject.Subscribe(n => {
            GotoIngame(n);
        }).AddTo(this);
        
        _card3.missionNameSubject.Subscribe(n => {
            GotoIngame(n);
        }).AddTo(this);
    }

    void Reset()
    {
        PlayerPrefs.DeleteKey("TARGETDIST");
        PlayerPrefs.DeleteKey("PLAYERDIST");
        PlayerPrefs.DeleteKey("LEFTTIME");
        PlayerPrefs.DeleteKey("FRAGILITY");
    }

    void GotoIngame(MissionName missionName)
    {
        // set data
        PlayerPrefs.SetFloat("TARGETDIST", missionData.GetTargetDistance(missionName));
        PlayerPrefs.SetFloat("PLAYERDIST", missionData.GetPlayerDistance(missionName));
        PlayerPrefs.SetInt("LEFTTIME", missionData.GetLeftTime(missionName));
        PlayerPrefs.SetInt("FRAGILITY", missionData.GetDamageDecline(missionName));
        // Saving happens before the animation starts, so the values are written before the scene
        // change that follows.
        PlayerPrefs.Save();

        homeCarComponent.StartGameAnimation();
    }
}
