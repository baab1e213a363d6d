/*
 * While enabled, sets the game speed to 4x. Holding E passes 10000 to AlterandoPlasma and
 * AlterandoDinheiro every frame.
 */
using UnityEngine;

public class GranaPlasma : MonoBehaviour
{
    void OnEnable()
    {
        Time.timeScale = 4;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.E))
        {
            FinancasePlasma.Instancia.AlterandoPlasma(10000);
            FinancasePlasma.Instancia.AlterandoDinheiro(10000);
        }
    }
}
