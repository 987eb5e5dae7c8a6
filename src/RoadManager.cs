/*
 * Creates one road piece at z 20 each time instantiateRoad is called.
 */
using UnityEngine;

public class RoadManager : MonoBehaviour
{
    [SerializeField]
    GameObject RoadPrefab;

    public void instantiateRoad()
    {
        Instantiate(RoadPrefab, new Vector3(0f, 0f, 20f), Quaternion.identity);
    }
}
