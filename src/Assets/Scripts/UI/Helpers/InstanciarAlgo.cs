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

    void OnEnable()
    {
        if (enables.Length != 0)
        {
            for (int a = 0; a < enables.Length; a++)
            {
                for(int nbc = 0; nbc < en;nbc++)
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
                for (int nbc = 0; nbc < st; nbc++)
                {
                    Instantiate(starts[a], transform.position, starts[a].transform.rotation);
                }
            }
        }
    }

    void OnDisable()
    {
        if (disables.Length != 0)
        {
            for (int a = 0; a < disables.Length; a++)
            {
                for (int nbc = 0; nbc < dis; nbc++)
                {
                    Instantiate(disables[a], transform.position, disables[a].transform.rotation);
                }
            }
        }
    }

    public void PorMetodo()
    {
        if (metodo.Length != 0)
        {
            for (int a = 0; a < metodo.Length; a++)
            {
                for (int nbc = 0; nbc < met; nbc++)
                {
                    Instantiate(metodo[a], transform.position, metodo[a].transform.rotation);
                }
            }
        }
    }
}
