/*
 * Scrolls an obstacle along z each fixed step by its own speed minus the game speed, and destroys
 * it once it reaches z -40 or below.
 */
using UnityEngine;
using UniRx;

// obstacleの座標制御
public class ObstacleController : MonoBehaviour
{
    [SerializeField]
    DriveGameManager gameManager; // Speed Reactive Prop　を受け取るのに用いる

    [SerializeField]
    float nativeSpeed;

    float upSpeed; // Reactive Propを受け取る用

    void Start()
    {
        gameManager.speedReactiveProp.Subscribe(x => {
            upSpeed = x;
        }).AddTo(this);
    }

    void FixedUpdate()
    {
        // With a spawn speed of -0.2 and a game speed of 0.3, the obstacle moves -0.5 per step.
        transform.position += new Vector3(0f, 0f, nativeSpeed - upSpeed);

        if (transform.position.z <= -40)
        {
            Destroy(gameObject);
        }
    }

    public void SetNativeSpeed(float s)
    {
        nativeSpeed = s;
    }
}
