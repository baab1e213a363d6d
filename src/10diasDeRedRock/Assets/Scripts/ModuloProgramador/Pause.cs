/*
 * Lets time run while this object is enabled and freezes time (timeScale 0) when it is disabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour
{
    private void OnEnable()
    {
        Time.timeScale = 1;
    }

    private void OnDisable()
    {
        Time.timeScale = 0;
    }
}
