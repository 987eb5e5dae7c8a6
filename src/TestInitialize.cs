/*
 * Sets a 750 by 1624 windowed resolution once the first scene has loaded.
 */
using UnityEngine;

public class TestInitialize
{
    [RuntimeInitializeOnLoadMethod]
    static void OnRuntimeMethodLoad()
    {
        Debug.Log("After Scene is loaded and game is running");
        Screen.SetResolution(750, 1624, false);
    }
}
