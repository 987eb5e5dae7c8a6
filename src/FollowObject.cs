/*
 * Each fixed step places this object at the player's x, at height 2 and z -10.
 */
using UnityEngine;

// cameraの追尾処理
public class FollowObject : MonoBehaviour
{
    [SerializeField]
    GameObject PlayerObject;

    private void FixedUpdate()
    {
        transform.position = new Vector3(PlayerObject.transform.position.x, 2f, -10f);
    }
}
