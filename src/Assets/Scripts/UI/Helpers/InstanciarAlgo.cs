/*
 * Spawns copies of prefabs at this object's position at four moments: each enable, Start, each
 * disable, and each call to PorMetodo. Each array has its own count (en, st, dis, met), and every
 * prefab in it is created that many times using the prefab's own rotation. Example: an enables
 * array with 2 prefabs and en set to 3 creates 6 objects on each enable.
 */
using UnityEngine;

public class InstanciarAlgo : MonoBehaviour
{
    [Header("quantidade de cada")]
    public int en;
    [Header("quantidade de cada")]
    public int st;
    [Header("quantidade de cada")]
    public int dis;
    [Header("quantidade de cada")]
    public int met;
    public GameObject[] enables;
    public GameObject[] starts;
    public GameObject[] disables;
    public GameObject[] metodo;

    /// <summary>
    /// Unity calls OnEnable before Start, so on first activation the enables spawn before the
    /// starts.
    /// </summary>
    void OnEnable()
    {
        if (enables.Length != 0)
        {
            for (int a = 0; a < enables.Length; a++)
            {
                for(int i = 0; i < en;i++)
                {
                    Instantiate(enables[a], transform.position, enables[a].transform.rotation);
                }
            }
        }
    }

    void Start()
    {
        if (starts.Length != 0)
        {
            for (int a = 0; a < starts.Length; a++)
            {
                for (int i = 0; i < st; i++)
                {
                    Instantiate(starts[a], transform.position, starts[a].transform.rotation);
                }
            }
        }
    }

    /// <summary>
    /// OnDisable also runs when this object is destroyed, so the disables are spawned then too.
    /// </summary>
    void OnDisable()
    {
        if (disables.Length != 0)
        {
            for (int a = 0; a < disables.Length; a++)
            {
                for (int i = 0; i < dis; i++)
                {
                    Instantiate(disables[a], transform.position, disables[a].transform.rotation);
                }
            }
        }
    }

    /// <summary>
    /// Spawns nothing when met is 0, even if the array is filled.
    /// </summary>
    public void PorMetodo()
    {
        if (metodo.Length != 0)
        {
            for (int a = 0; a < metodo.Length; a++)
            {
                for (int i = 0; i < met; i++)
                {
                    Instantiate(metodo[a], transform.position, metodo[a].transform.rotation);
                }
            }
        }
    }
}
