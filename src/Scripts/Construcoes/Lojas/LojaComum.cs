/*
 * Default ILoja, added by the build spots to prefabs that lack one. It registers its Id with the
 * front or regular accounts according to frente, and gives the object a MandarMensagem holding the
 * description in the chosen language.
 */
using UnityEngine;

public class LojaComum : MonoBehaviour, ILoja
{
    private MandarMensagem msg;
    public bool frente { get; set; }
    public int Id { get; set; }
    public int ValorGanhar { get; set; }

    void Start()
    {
        // frente and Id are assigned right after Instantiate, before this Start runs, so they
        // already hold the builder's values.
        if (frente)
        {
            FinancasePlasma.Instancia.AdcionandoContabilFrente(Id);
        }
        else
        {
            FinancasePlasma.Instancia.AdcionandoContabil(Id);
        }

        if(GetComponent<MandarMensagem>() != null)
        {
            msg = GetComponent<MandarMensagem>();
        }
        else
        {
            msg = this.gameObject.AddComponent<MandarMensagem>();
        }
        if (frente)
        {
            // Only index escolha is filled; the array is just long enough to reach it.
            msg.textoMensagem = new string[Preferencias.Instancia.escolha + 1];
            msg.textoMensagem[Preferencias.Instancia.escolha] = Construcoes.Instancia.construcoesFrente[Id].descricao[Preferencias.Instancia.escolha];
        }
        else
        {
            msg.textoMensagem = new string[Preferencias.Instancia.escolha + 1];
            msg.textoMensagem[Preferencias.Instancia.escolha] = Construcoes.Instancia.ConstrucoesLojas[Id].descricao[Preferencias.Instancia.escolha];
        }
    }

    private void OnDisable()
    {
        // frente must be the same as in Start, or the Id would be removed from the other list.
        if (frente)
        {
            FinancasePlasma.Instancia.RetirandoContabilFrente(Id);
        }
        else
        {
            FinancasePlasma.Instancia.RetirandoContabil(Id);
        }
    }
}
