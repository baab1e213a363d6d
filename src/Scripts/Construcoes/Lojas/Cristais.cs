/*
 * Shop behaviour that registers its Id with the front-side accounts on start and removes it on
 * disable, whatever frente says. It also makes sure the object has a MandarMensagem holding the
 * description for the chosen language.
 */
using UnityEngine;

public class Cristais : MonoBehaviour, ILoja
{
    private MandarMensagem msg;
    public bool frente { get; set; }
    public int Id { get; set; }
    public int ValorGanhar { get; set; }

    void Start()
    {
        FinancasePlasma.Instancia.AdcionandoContabilFrente(Id);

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
            // The array is sized escolha + 1 and only index escolha is filled; e.g. escolha 1
            // gives two entries with index 0 left null.
            msg.textoMensagem = new string[Preferencias.Instancia.escolha + 1];
            msg.textoMensagem[Preferencias.Instancia.escolha] = Construcoes.Instancia.construcoesFrente[Id].descricao[Preferencias.Instancia.escolha];
        }
        else
        {
            // Non-front shops take their description from ConstrucoesLojas instead of
            // construcoesFrente.
            msg.textoMensagem = new string[Preferencias.Instancia.escolha + 1];
            msg.textoMensagem[Preferencias.Instancia.escolha] = Construcoes.Instancia.ConstrucoesLojas[Id].descricao[Preferencias.Instancia.escolha];
        }
    }

    private void OnDisable()
    {
        FinancasePlasma.Instancia.RetirandoContabilFrente(Id);
    }
}
