/*
 * Spawns the rat prefab at localInstancia on a repeating timer tied to the dirt level of the
 * LocalSujeira on this object. Levels 1 to 3 give periods of 15, 10 and 5 seconds, and level 0
 * spawns nothing. A rat is created and sent off with IrRoubar only while
 * Portal.Instancia.ligarTimer is true.
 */
using UnityEngine;

public class ChamarRatos : MonoBehaviour
{
    public float tempoChamar;
    float tempoTotal;
    public GameObject rato;
    public Transform localInstancia;
    LocalSujeira local;

    void OnEnable()
    {
        local = GetComponent<LocalSujeira>();
        tempoTotal = 0;
    }

    public void AparecerRato()
    {
        if (Portal.Instancia.ligarTimer)
        {
            GameObject r = Instantiate(rato, localInstancia.position, rato.transform.rotation);
            r.GetComponent<IaLadroes>().IrRoubar();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A clean spot resets the timer, so the countdown starts fresh once dirt returns.
        if(local.nivel == 0)
        {
            tempoTotal = 0;
            return;
        }

        if (local.nivel == 1)
        {
            tempoChamar = 15;
        }
        else if (local.nivel == 2)
        {
            tempoChamar = 10;
        }
        else if (local.nivel == 3)
        {
            tempoChamar = 5;
        }


        if (tempoTotal < tempoChamar)
        {
            tempoTotal += Time.deltaTime;
        }
        else
        {
            AparecerRato();
            // The timer restarts even when AparecerRato spawned nothing because ligarTimer was
            // off.
            tempoTotal = 0;
        }
    }
}
