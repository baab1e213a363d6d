/*
 * Each time the report panel is enabled, it shows the day's money and plasma totals from
 * FinancasePlasma's static counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class Relatorio : MonoBehaviour
{
    public Text dinheiro;
    public Text plasma;

    private void OnEnable()
    {
        dinheiro.text = FinancasePlasma.dinheiroGanhoDia.ToString();
        plasma.text = FinancasePlasma.plasmaGanhoDia.ToString();
    }
}
