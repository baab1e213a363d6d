/*
 * Saves and reloads a game, comparing a text snapshot of the state before and after. Estado joins
 * the floors with their slots and front place, the Spooky slider values, the totem levels, the
 * date, money, plasma and camera level, and the open store and front flags. Any field that is not
 * restored makes the strings differ. Program.Iniciar restarts the game in the save folder set by
 * Jogo, so Carregar reads what Salvar wrote.
 */
using System.Linq;
using UnityEngine;
using Xunit;

//Salvar e carregar
public class SalvamentoTestes : Jogo
{
    /// <summary>
    /// Opens the place's build menu, picks icon #icone, builds and closes the panel.
    /// </summary>
    static void Construir(string local, int icone)
    {
        Jogar("clicar " + local, "clicar " + local + "/Menu/Construcao", "quadros 1", "clicar Canvas/UIConstrucao/Painel/Conteudo/#" + icone);
        Jogar("clicar Canvas/UIConstrucao/Specs/Construir", "quadros 1", "clicar Canvas/UIConstrucao/Fechar", "quadros 1");
    }

    static string Estado()
    {
        var s = Salvamento.Instancia;
        var c = CalendarioRelogio.Instancia;
        var f = FinancasePlasma.Instancia;
        // One entry per floor: whether its parent is active, each slot as id/has store, and the
        // first front place as id/vazio.
        return string.Join("; ", s.andar
            .Select(a => a.transform.parent.gameObject.activeSelf + ":" + string.Join(",", a.slots.Select(x => x.id + "/" + (x.loja != null))) + ":" + a.slotsFrente[0].id + "/" + a.slotsFrente[0].vazio)
            .Concat(s.GetComponent<SalvarSpookies>().spookies.Select(x => "spooky " + x.slider.value))
            .Concat(s.GetComponent<SalvarTotens>().totem.Select(t => "totem " + t.totem.Level))
            .Append($"{c.dia}/{c.mes}/{c.ano} {f.dinheiroAtual} {f.plasma} camera {Movimentacao.Instancia.nCam.nivel}")
            .Append(string.Join(",", Construcoes.Instancia.lojasAbertas) + "|" + string.Join(",", Construcoes.Instancia.frentesAbertas)));
    }

    [Fact]
    public void Salvar_e_carregar_traz_de_volta_andares_lojas_spookies_totens_data_dinheiro_e_camera()
    {
        Jogar("quadros 1");
        // Nothing is saved yet, so there is no Carregar button.
        Assert.Null(Achar("Canvas/Carregar"));
        Jogar("clicar NovoJogo", "quadros 1");
        Construir("Andar0/Andar/Slot1", 0);
        Construir("Andar0/Frente", 0);
        Jogar("clicar Canvas/Spooky0");
        Assert.True(Esperar(() => Achar<Totens>("Totens/Totem0").totem.Level == 2, 600));
        // Fills Spooky1 for 20 frames, then moves the mouse off so it stops partway.
        Jogar("clicar Canvas/Spooky1", "quadros 20", "mouse 960 540", "quadros 200");
        Salvamento.Instancia.andar[1].transform.parent.gameObject.SetActive(true);
        Movimentacao.Instancia.AlterarNivel(2);
        Construcoes.Instancia.AbrirConstrucao(3);
        Jogar("clicar IniciarDia", "quadros 1");
        // Ends the day before saving.
        CalendarioRelogio.Instancia.cicloDia = CalendarioRelogio.Instancia.tempoDia;
        Jogar("quadros 2", "clicar Canvas/Relatorio/Fechar", "quadros 1", "clicar Salvar");
        var salvo = Estado();
        // The partial fill is saved as a value between 1 and 4.
        Assert.Matches("spooky [1-4];", salvo);

        Program.Iniciar();
        // The restart must change the state, so equality after loading shows the load restored it.
        Assert.NotEqual(salvo, Estado());
        Jogar("clicar Carregar", "quadros 1");

        Assert.Equal(salvo, Estado());
        Jogar("quadros 60");
        // Totem0 is still at level 2 after 60 frames.
        Assert.Equal(2, Achar<Totens>("Totens/Totem0").totem.Level);
    }

    [Fact]
    public void Spooky_carregado_no_fim_do_slider_novo_nao_sobe_o_totem()
    {
        Jogar("clicar NovoJogo", "quadros 1");
        Achar<Totens>("Totens/Totem1").totem.Level = 1;
        // Level 1 with a slider of 10, half full at 5.
        Achar<UnityEngine.UI.Slider>("Canvas/Spooky1/Slider").maxValue = 10;
        Achar<UnityEngine.UI.Slider>("Canvas/Spooky1/Slider").value = 5;
        Jogar("clicar Salvar");

        Program.Iniciar();
        Jogar("clicar Carregar", "quadros 10");

        // After loading, the value 5 is back and the totem stays at level 1.
        Assert.Equal(1, Achar<Totens>("Totens/Totem1").totem.Level);
        Assert.Equal(5, Achar<UnityEngine.UI.Slider>("Canvas/Spooky1/Slider").value);
    }
}
