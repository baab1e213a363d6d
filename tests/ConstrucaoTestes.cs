/*
 * Drives the building flow with scripted clicks, checking prices, money, the slot and front-place
 * state, the portal's store list and the paging of the build panel. Each test gets a freshly
 * started game from the Jogo base. It clicks a place, opens its Construcao menu, picks an icon by
 * position in the panel content and presses Construir. Money is read from FinancasePlasma after
 * each step, and the expected values are traced from the starting 500.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

//Construir lojas nos slots e nos lugares da frente
public class ConstrucaoTestes : Jogo
{
    /// <summary>
    /// Panel content with one icon per unlocked building. The clicks below pick an icon in it with
    /// #0, #1.
    /// </summary>
    const string Icones = "Canvas/UIConstrucao/Painel/Conteudo";

    static int Dinheiro => FinancasePlasma.Instancia.dinheiroAtual;

    [Fact]
    public void Slot_vazio_constroi_a_loja_escolhida_mostra_o_relatorio_e_destroi()
    {
        Jogar("clicar NovoJogo", "quadros 1", "clicar Andar0/Andar/Slot1");
        // An empty slot offers no Destruir entry.
        Assert.Null(Achar("Andar0/Andar/Slot1/Menu/Destruir"));
        Jogar("clicar Andar0/Andar/Slot1/Menu/Construcao", "quadros 1");
        // Only one building is unlocked at the start, so there is one icon.
        Assert.Equal(1, Achar(Icones).transform.childCount);
        Jogar("clicar Canvas/UIConstrucao/Fechar", "quadros 1");
        // Unlocking building 1 adds a second icon, which #1 then selects.
        Construcoes.Instancia.AbrirConstrucao(1);

        Jogar("clicar Andar0/Andar/Slot1", "clicar Andar0/Andar/Slot1/Menu/Construcao", "quadros 1", "clicar " + Icones + "/#1");
        Assert.Equal(2, Achar(Icones).transform.childCount);
        Assert.Equal("150", Achar<Text>("Canvas/UIConstrucao/Specs/Preco").text);
        Assert.Equal("Doceria", Achar<Text>("Canvas/UIConstrucao/Specs/Titulo").text);
        Assert.Equal("Doces gosmentos.", Achar<Text>("Canvas/UIConstrucao/Specs/Descricao").text);
        Jogar("clicar Canvas/UIConstrucao/Specs/Construir", "quadros 1", "clicar Canvas/UIConstrucao/Fechar", "quadros 1");

        var slot = Achar<Slot>("Andar0/Andar/Slot1");
        // 500 minus the price of 150 shown in Preco.
        Assert.Equal(350, Dinheiro);
        Assert.Equal(1, slot.id);
        Assert.Equal(slot.transform.position, slot.loja.transform.position);
        Assert.Contains(slot.loja, Portal.Instancia.lojas);
        Jogar("clicar IniciarDia", "quadros 1");
        // Starting the day plays the Abrindo state on the slot's animator.
        Assert.Equal("Abrindo", slot.GetComponent<Animator>().state);

        Jogar("clicar Andar0/Andar/Slot1", "clicar Andar0/Andar/Slot1/Menu/Relatorio");
        Assert.Equal("Doces gosmentos.", Achar<Text>("Canvas/Mensagem/Caixa/Texto").text);
        Jogar("clicar Andar0/Andar/Slot1/Menu/Destruir", "quadros 1");
        // Destroying brings the money from 350 back to 500. The id returns to 999, the id an empty
        // slot carries, and the store leaves the portal list.
        Assert.Equal(500, Dinheiro);
        Assert.Equal(999, slot.id);
        Assert.True(slot.loja == null);
        Assert.DoesNotContain(slot.loja, Portal.Instancia.lojas);
    }

    [Fact]
    public void Primeira_loja_custa_metade_as_seguintes_o_preco_vezes_quantas_ha_e_destruir_devolve_metade()
    {
        // Building 2's base cost is set to 100, so the expected prices below are based on 100.
        Construcoes.Instancia.ConstrucoesLojas[2].custoLoja = 100;
        Jogar("clicar NovoJogo", "quadros 1");
        FinancasePlasma.Instancia.AlterandoDinheiro(1000);
        Construcoes.Instancia.AbrirConstrucao(2);
        // The first store costs half, 50. Each later one costs the price times the stores already
        // built: 100 × 1, then 100 × 2.
        foreach (var (slot, preco) in new[] { ("Slot0", 50), ("Slot1", 100), ("Slot2", 200) })
        {
            int antes = Dinheiro;
            Jogar("clicar Andar0/Andar/" + slot, "clicar Andar0/Andar/" + slot + "/Menu/Construcao", "quadros 1", "clicar " + Icones + "/#1");
            Jogar("clicar Canvas/UIConstrucao/Specs/Construir", "quadros 1", "clicar Canvas/UIConstrucao/Fechar", "quadros 1");
            Assert.Equal(antes - preco, Dinheiro);
        }
        Jogar("clicar Andar0/Andar/Slot2", "clicar Andar0/Andar/Slot2/Menu/Destruir", "quadros 1");
        // 1500 after the extra 1000, minus 50 + 100 + 200 spent, plus 50 back for the destroyed
        // store.
        Assert.Equal(1500 - 350 + 50, Dinheiro);
    }

    [Fact]
    public void Sem_dinheiro_o_construir_some_e_comprar_nada_muda()
    {
        Jogar("clicar NovoJogo", "quadros 1");
        // Leaves 50, short of the first icon's price.
        FinancasePlasma.Instancia.AlterandoDinheiro(-450);
        Jogar("clicar Andar0/Andar/Slot1", "clicar Andar0/Andar/Slot1/Menu/Construcao", "quadros 1", "clicar " + Icones + "/#0");
        Assert.NotNull(Achar(Icones + "/#0/NaoConsegue"));
        // The building can't be afforded: the icon shows NaoConsegue and Construir is not found.
        Assert.Null(Achar("Canvas/UIConstrucao/Specs/Construir"));

        // Invoking the hidden button directly is expected to still spend nothing and to leave the
        // slot empty at 999.
        Achar("Canvas/UIConstrucao/Specs").transform.Find("Construir").GetComponent<Button>().onClick.Invoke();
        Jogar("quadros 1");
        Assert.Equal(50, Dinheiro);
        Assert.Equal(999, Achar<Slot>("Andar0/Andar/Slot1").id);
    }

    [Fact]
    public void Lugar_da_frente_constroi_loja_da_frente_com_relatorio_e_devolve_metade()
    {
        Jogar("clicar NovoJogo", "quadros 1", "clicar Andar0/Frente", "clicar Andar0/Frente/Menu/Construcao", "quadros 1", "clicar " + Icones + "/#0");
        Assert.Equal("Banca de Frutas", Achar<Text>("Canvas/UIConstrucao/Specs/Titulo").text);
        Jogar("clicar Canvas/UIConstrucao/Specs/Construir", "quadros 1", "clicar Canvas/UIConstrucao/Fechar", "quadros 1");

        var local = Achar<LocalConstrucao>("Andar0/Frente");
        // The front building takes 50 from 500, and destroying it returns those 50.
        Assert.Equal(450, Dinheiro);
        Assert.False(local.vazio);
        // The built front carries a FrontalComum component, and the place is no longer vazio.
        Assert.NotNull(local.construcaoAqui.GetComponent<FrontalComum>());
        Jogar("clicar Andar0/Frente", "clicar Andar0/Frente/Menu/Relatorio");
        Assert.Equal("Frutas frescas para os slimes.", Achar<Text>("Canvas/Mensagem/Caixa/Texto").text);
        Jogar("clicar Andar0/Frente/Menu/Destruir", "quadros 1");
        Assert.Equal(500, Dinheiro);
        Assert.True(local.vazio);
    }

    [Fact]
    public void Painel_de_construcoes_pagina_e_para_nas_pontas()
    {
        Jogar("clicar NovoJogo", "quadros 1", "clicar Andar0/Andar/Slot1", "clicar Andar0/Andar/Slot1/Menu/Construcao", "quadros 1");
        var painel = Achar<UIPainelConstrucoes>("Canvas/UIConstrucao/Painel");
        // Esquerda on page 0 does nothing, and the third Direita goes past the last page and is
        // ignored, leaving page 2.
        Jogar("clicar Canvas/UIConstrucao/Esquerda", "clicar Canvas/UIConstrucao/Direita", "clicar Canvas/UIConstrucao/Direita", "clicar Canvas/UIConstrucao/Direita");
        Assert.Equal(2, painel.posicaoAtual);
        Jogar("quadros 200");
        // Once the slide settles each page is 400 units wide, so page 2 sits at −800 and one step
        // back sits at −400.
        Assert.Equal(-800, painel.GetComponent<RectTransform>().anchoredPosition.x);
        Jogar("clicar Canvas/UIConstrucao/Esquerda", "quadros 100");
        Assert.Equal(-400, painel.GetComponent<RectTransform>().anchoredPosition.x);
    }
}
