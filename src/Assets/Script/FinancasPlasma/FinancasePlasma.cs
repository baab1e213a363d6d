/*
 * Singleton holding the player's money and plasma. AlterandoDinheiro and AlterandoPlasma change
 * the balances and add only positive amounts to the daily totals, which ResetarDia sets back to
 * zero. For money, positive amounts also go into a static all-time total. Two counters keyed by
 * id, one for shops and one for fronts, set the build prices read from Construcoes. Update moves
 * the money label toward the real balance step by step instead of jumping straight to it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FinancasePlasma : MonoBehaviour
{
    public Text textoDinheiro, textoPlasma;
    public int dinheiroTexto;

    public static FinancasePlasma Instancia;

    public int dinheiroAtual;
    public static int dinheiroTotalGanho;

    public static int dinheiroGanhoDia, plasmaGanhoDia;
    public int plasma;

    //medidor de lojas
    public Dictionary<int, int> quantidade = new Dictionary<int, int>();
    public Dictionary<int, int> quantidadeFrente = new Dictionary<int, int>();

    //Bonus iniciais
    [Header("Bonus Iniciais")]
    public int dinheiroInicial;
    public int plasmaInicial;


    private void Awake()
    {
        Instancia = this;
    }

    public void PresenteInicial()
    {
        AlterandoDinheiro(dinheiroInicial);
        AlterandoPlasma(plasmaInicial);
    }

    /// <summary>
    /// Negative amounts are spending: they lower dinheiroAtual but never reduce the earned totals.
    /// </summary>
    public void AlterandoDinheiro(int quantidade)
    {
        dinheiroAtual += quantidade;
        if (quantidade > 0)
        {
            dinheiroTotalGanho += quantidade;
            dinheiroGanhoDia += quantidade;
        }
    }
    public void AlterandoDinheiro(int quantidade,int id)
    {
       
        dinheiroAtual += quantidade;
        if (quantidade > 0)
        {
            dinheiroTotalGanho += quantidade;
            dinheiroGanhoDia += quantidade;
        }
    }

    public void AlterandoPlasma(int quantidade)
    {
        plasma += quantidade;
        if (quantidade > 0)
        {
            plasmaGanhoDia += quantidade;
        }
    }
    //loja
    public void AdcionandoContabil(int id)
    {
        if (!quantidade.ContainsKey(id))
        {
            quantidade.Add(id, 1);
        }
        else
        {
            quantidade[id] += 1;
        }
    }

    /// <summary>
    /// Ids with no entry are ignored; an existing count is decremented with no lower bound.
    /// </summary>
    public void RetirandoContabil(int id)
    {
        if (!quantidade.ContainsKey(id))
        {
            return;
        }
        quantidade[id] -= 1;
    }

    /// <summary>
    /// The price scales with the stored count for this shop. Example: custoLoja 200 with a count of
    /// 3 gives 600. An id with no entry, or a count of 0, gives 200 / 2 = 100, and integer division
    /// rounds odd costs down.
    /// </summary>
    public int DefinindoPrecoLoja(int id)
    {
        int preco;
        if (quantidade.ContainsKey(id) && quantidade[id] != 0)
        {
            preco = Construcoes.Instancia.ConstrucoesLojas[id].custoLoja * quantidade[id];
            return preco;
        }
        else
        {
           preco = Construcoes.Instancia.ConstrucoesLojas[id].custoLoja/2;
            return preco;
        }
          
    }

    //frente
    public void AdcionandoContabilFrente(int id)
    {
        if (!quantidadeFrente.ContainsKey(id))
        {
            quantidadeFrente.Add(id, 1);
        }
        else
        {
            quantidadeFrente[id] += 1;
        }
    }

    public void RetirandoContabilFrente(int id)
    {
        if (!quantidadeFrente.ContainsKey(id))
        {
            return;
        }
        quantidadeFrente[id] -= 1;
    }

    /// <summary>
    /// Same rule as DefinindoPrecoLoja, but it uses quantidadeFrente and construcoesFrente.
    /// </summary>
    public int DefinindoPrecoFrente(int id)
    {
        int preco;
        if (quantidadeFrente.ContainsKey(id) && quantidadeFrente[id] != 0)
        {
            preco = Construcoes.Instancia.construcoesFrente[id].custoLoja * quantidadeFrente[id];
            return preco;
        }
        else
        {
            preco = Construcoes.Instancia.construcoesFrente[id].custoLoja / 2;
            return preco;
        }

    }

    /// <summary>
    /// Being static, this clears the shared daily totals without needing Instancia.
    /// </summary>
    public static void ResetarDia()
    {
        dinheiroGanhoDia = 0;
        plasmaGanhoDia = 0;
    }

    // Update is called once per frame
    void Update()
    {

        // The labels are written before this frame's step, so the money label shows the value from
        // the previous frame.
        textoPlasma.text = plasma.ToString();
        textoDinheiro.text = dinheiroTexto.ToString() ;

        // Each frame the displayed value steps toward dinheiroAtual: by 30 plus 1 when more than
        // 100 away, otherwise by 1. Example: a gain of 200 from 0 shows 31 after the first frame.
        // Green marks a rising value, red a falling one, white a settled one.
        if (dinheiroAtual > dinheiroTexto+100)
        {
            dinheiroTexto += 30;
            textoDinheiro.color = Color.green;
        }
        if (dinheiroAtual > dinheiroTexto)
        {
            dinheiroTexto ++;
            textoDinheiro.color = Color.green;
        }

        if (dinheiroAtual < dinheiroTexto)
        {
            dinheiroTexto--;
            textoDinheiro.color = Color.red;
        }
        if (dinheiroAtual < dinheiroTexto - 100)
        {
            dinheiroTexto -= 30;
            textoDinheiro.color = Color.red;
        }
        if (dinheiroAtual == dinheiroTexto)
        {
            textoDinheiro.color = Color.white;
        }
    }
}
