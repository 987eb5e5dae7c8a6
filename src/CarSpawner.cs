/*
 * Spawns obstacles in three lanes on independent timers. Each fixed step every timer grows by the
 * current game speed plus a small base rate, so obstacles arrive more often as the speed pushed
 * from the game manager rises. When a timer reaches its threshold it resets to zero and draws a
 * new random threshold. It then instantiates a prefab at z 55 and gives it its own scroll speed.
 */
using UnityEngine;
using UniRx;

// obstacleのspawn制御
public class CarSpawner : MonoBehaviour
{
    [SerializeField]
    DriveGameManager gameManager; // ゲームのスタート制御と障害物の速度制御に用いる

    [SerializeField]
    GameObject ObstaclePrefab_01;
    [SerializeField]
    GameObject ObstaclePrefab_02;

    float SpawnTime_01 = 10f;
    float SpawnTime_02 = 20f;
    float SpawnTime_03 = 40f;
    /// <summary>
    /// This keeps the timers moving when the game speed is 0: at 0.001 per step the first threshold
    /// of 10 is reached after 10000 steps.
    /// </summary>
    float nativeSpeed = 0.001f;

    float timeSinceSpawned_01;
    float timeSinceSpawned_02;
    float timeSinceSpawned_03;

    float nowSpeed;

    // for sync dirrection
    private void Awake()
    {
        // The subscription is made in Awake so that nowSpeed follows the manager's speed before
        // spawning starts.
        gameManager.speedReactiveProp.Subscribe(x => {
            nowSpeed = x;
        }).AddTo(this);
    }

    void FixedUpdate()
    {
        timeSinceSpawned_01 += nowSpeed + nativeSpeed;
        timeSinceSpawned_02 += nowSpeed + nativeSpeed;
        timeSinceSpawned_03 += nowSpeed + nativeSpeed;

        // instantiate
        if (timeSinceSpawned_01 >= SpawnTime_01)
        {
            // The timer is reset to zero rather than reduced by the threshold, so any overshoot is
            // dropped.
            timeSinceSpawned_01 = 0f;
            SpawnTime_01 = Random.Range(23f, 32f);

            GameObject obstacle = Instantiate(ObstaclePrefab_01, new Vector3(-3f, 1f, 55f), Quaternion.identity);
            obstacle.GetComponent<ObstacleController>().SetNativeSpeed(-0.2f);
            obstacle.SetActive(true);
        }
        if (timeSinceSpawned_02 >= SpawnTime_02)
        {
            timeSinceSpawned_02 = 0f;
            SpawnTime_02 = Random.Range(42f, 55f);

            GameObject obstacle = Instantiate(ObstaclePrefab_02, new Vector3(0f, .5f, 55f), Quaternion.identity);
            obstacle.GetComponent<ObstacleController>().SetNativeSpeed(-0.07f);
            obstacle.SetActive(true);
        }
        if (timeSinceSpawned_03 >= SpawnTime_03)
        {
            timeSinceSpawned_03 = 0f;
            SpawnTime_03 = Random.Range(76f, 83f);

            // The lanes sit at x -3, 0 and 3; this lane reuses the second prefab with a slower
            // scroll speed of -0.02.
            GameObject obstacle = Instantiate(ObstaclePrefab_02, new Vector3(3f, .5f, 55f), Quaternion.identity);
            obstacle.GetComponent<ObstacleController>().SetNativeSpeed(-0.02f);
            obstacle.SetActive(true);
        }
    }
}
