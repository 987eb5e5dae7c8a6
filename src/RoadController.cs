/*
 * Scrolls this road piece toward negative z by 0.4 plus the game speed each fixed step.
 */
using UnityEngine;
using UniRx;

// 道路の制御，speedReactivePropを参照し，それにあわせて道路を流す
public class RoadController : MonoBehaviour
{
    [SerializeField]
    DriveGameManager gameManager; // Speed Reactive Prop　を受け取るのに用いる

    float upSpeed; // Reactive Propを受け取る用

    void Awake()
    {
        gameManager.speedReactiveProp.Subscribe(x => {
            upSpeed = x;
        }).AddTo(this);
    }

    void FixedUpdate()
    {
        transform.position = new Vector3(0f, 0f, transform.position.z - 0.4f - upSpeed);

        // Once below -20 the piece jumps back to 40, making a 60-unit loop; any overshoot past -20
        // is dropped.
        if (transform.position.z <= -20f)
        {
            transform.position = new Vector3(0f, 0f, 40f);
        }
    }
}
