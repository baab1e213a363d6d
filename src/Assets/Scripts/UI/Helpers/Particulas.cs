/*
 * Spawns an optional particle prefab at this position when the object is enabled, when it is
 * disabled, and when AtivarParticula is called.
 */
using UnityEngine;

public class Particulas : MonoBehaviour
{
    public GameObject particulaEnable;
    public GameObject particulaDisable;
    public GameObject particulaMetodo;
    bool saindo;

    void OnEnable()
    {
        if(particulaEnable != null)
        {
            Instantiate(particulaEnable, transform.position, particulaEnable.transform.rotation);
        }
    }

    /// <summary>
    /// Unity sends OnApplicationQuit before the quit-time OnDisable, so this flag stops the disable
    /// particles from spawning while the game closes.
    /// </summary>
    private void OnApplicationQuit()
    {
        saindo = true;
    }

    void OnDisable()
    {
        if(particulaDisable != null && saindo == false)
        {
            Instantiate(particulaDisable, transform.position, particulaDisable.transform.rotation);
        }
    }

    public void AtivarParticula()
    {
        if(particulaMetodo != null)
        {
            Instantiate(particulaMetodo, transform.position, particulaMetodo.transform.rotation);
        }
    }
}
