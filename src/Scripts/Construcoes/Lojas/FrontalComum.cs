/*
 * Minimal ILoja that keeps its Id registered with the front-side accounts from Start until it is
 * disabled.
 */
using UnityEngine;

public class FrontalComum : MonoBehaviour, ILoja
{
    public bool frente { get; set; }
    public int Id { get; set; }
    public int ValorGanhar { get; set; }

    void Start()
    {
        FinancasePlasma.Instancia.AdcionandoContabilFrente(Id);
    }

    private void OnDisable()
    {
        FinancasePlasma.Instancia.RetirandoContabilFrente(Id);
    }
}
