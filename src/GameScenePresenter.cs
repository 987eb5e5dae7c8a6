/*
 * Connects DriveGameManager, a Status model and UIManager for one run. Init loads the target
 * distance, the travelled distance and the time limit from PlayerPrefs, with defaults 5000, 0 and
 * 6000. Each frame, the manager's nowSpeed goes to Status.DistanceUpdate. Damage events pass the
 * FRAGILITY setting to Status.Damage, and a one-second interval calls DeclineLeftTime. Changes to
 * remaining distance and endurance drive the UI indicators in six stages. Reaching the goal or
 * running out of endurance ends the run through FinishGame, and only the first ending counts.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;

public class GameScenePresenter : MonoBehaviour
{
    [SerializeField]
    private DriveGameManager _driveGameManager;
    [SerializeField]
    private UIManager _uiManager;

    /// <summary>
    /// Holds the reactive values that the subscriptions in Start observe.
    /// </summary>
    Status _gameStatus = new Status();

    /// <summary>
    /// Remaining distance at scene start, used as the denominator for the progress ratio.
    /// </summary>
    float primaryDist;
    bool isFinished;
    private void Start()
    {
        // Init runs first so that primaryDist is set before any distance value reaches
        // DistIndicatorUpdate.
        Init();
        this.UpdateAsObservable().Subscribe(_ => 
        {
            DistanceUpdatePresenter(_driveGameManager.nowSpeed);
        });

        _driveGameManager.OnDamageSubject.Subscribe(dmg =>
        {
            DamagePresenter();
        }).AddTo(this);

        _gameStatus.playerDistance.Subscribe(pl =>
        {
            // Remaining distance is target minus travelled, so a target of 5000 with 1000
            // travelled gives 4000.
            float distance = _gameStatus.targetDistance.Value - pl;
            DistIndicatorUpdate(distance);
        }).AddTo(this);

        _gameStatus.endurance.Subscribe(e =>
        {
            EnduIndicatorUpdate(e);
        });

        Observable.Interval(System.TimeSpan.FromSeconds(1)).Subscribe(_ => 
        {
            _gameStatus.DeclineLeftTime();
        }).AddTo(this);

        _gameStatus.leftTime.Subscribe(t => 
        {
            _uiManager.UpdateTimeText(t);
        }).AddTo(this);
    }

    void Init()
    {
        // With no saved keys this is 5000 - 0 = 5000.
        primaryDist = PlayerPrefs.GetFloat("TARGETDIST", 5000) - PlayerPrefs.GetFloat("PLAYERDIST", 0);

        Debug.Log(primaryDist);
        _uiManager.TimeInit(PlayerPrefs.GetInt("LEFTTIME", 6000));
        _gameStatus.SetProperty(PlayerPrefs.GetFloat("PLAYERDIST", 0), PlayerPrefs.GetFloat("TARGETDIST", 5000), PlayerPrefs.GetInt("LEFTTIME", 6000));
    }

    void DistanceUpdatePresenter(float spd)
    {
        _gameStatus.DistanceUpdate(spd);
    }

    void DamagePresenter()
    {
        // FRAGILITY defaults to 10 when nothing is saved.
        int dmg = PlayerPrefs.GetInt("FRAGILITY",10);
        _gameStatus.Damage(dmg);
    }

    //距離達成度、残り距離/初期距離　0～1（最小～最大）で判定
    void DistIndicatorUpdate(float le)
    {
        // Starts at 1 and falls as the car travels. With 4000 of 5000 left, d is 0.8, which lands
        // in stage 2 (0.64 to 0.8]. At 0.16 or below, stage 6 shows and the run counts as cleared.
        float d = le / primaryDist;
        if(d > 0.8f && d <= 0.96f)
        {
            _uiManager.ChangeDistIndicator(1);
        }
        else if(d > 0.64f && d <= 0.8f)
        {
            _uiManager.ChangeDistIndicator(2);
        }
        else if (d > 0.48f && d <= 0.64f)
        {
            _uiManager.ChangeDistIndicator(3);
        }
        else if(d > 0.32f && d <= 0.48f)
        {
            _uiManager.ChangeDistIndicator(4);
        }
        else if (d > 0.16f && d <= 0.32f)
        {
            _uiManager.ChangeDistIndicator(5);
        }
        else if(d <= 0.16f)
        {
            _uiManager.ChangeDistIndicator(6);
            FinishGame(true);
        }
    }

    //耐久度
    void EnduIndicatorUpdate(int e)
    {
        // Bands are 16 wide, and each band clears every indicator up to its own number, so a
        // skipped band still leaves the row correct. For example, e = 50 clears 1 to 3. At 16 or
        // below, all six are cleared and the run fails.
        if(e > 80 && e <= 96)
        {
            _uiManager.ChangeEnduIndicator(1);
        }
        else if(e > 64 && e <= 80)
        {
            _uiManager.ChangeEnduIndicator(1);
            _uiManager.ChangeEnduIndicator(2);
        }
        else if(e > 48 && e <= 64)
        {
            _uiManager.ChangeEnduIndicator(1);
            _uiManager.ChangeEnduIndicator(2);
            _uiManager.ChangeEnduIndicator(3);
        }
        else if(e > 32 && e <= 48)
        {
            _uiManager.ChangeEnduIndicator(1);
            _uiManager.ChangeEnduIndicator(2);
            _uiManager.ChangeEnduIndicator(3);
            _uiManager.ChangeEnduIndicator(4);
        }
        else if(e > 16 && e <= 32)
        {
            _uiManager.ChangeEnduIndicator(1);
            _uiManager.ChangeEnduIndicator(2);
            _uiManager.ChangeEnduIndicator(3);
            _uiManager.ChangeEnduIndicator(4);
            _uiManager.ChangeEnduIndicator(5);
        }
        else if(e <= 16)
        {
            _uiManager.ChangeEnduIndicator(1);
            _uiManager.ChangeEnduIndicator(2);
            _uiManager.ChangeEnduIndicator(3);
            _uiManager.ChangeEnduIndicator(4);
            _uiManager.ChangeEnduIndicator(5);
            _uiManager.ChangeEnduIndicator(6);
            FinishGame(false);
        }
    }

    //ゲーム終了時
    //終了条件は「距離達成」または「耐久度切れ」
    void FinishGame(bool isClear)
    {
        // The first result stands; later frames and hits change nothing.
        if(isFinished)
        {
            return;
        }
        isFinished = true;
        // Passes the result on so the manager plays the matching modal animation.
        _driveGameManager.SceneChange(isClear);
    }

}
