/*
 * Drives the dirt at the Sujeira place, the rats and the hunter, and the pen of cleaning slimes.
 * Dirt rises from clients or is set directly through quantidadeSujeira. After a frame the tests
 * read back the level, sprites, particles, store 6's unlocking and MasterLimpeza's sujos, limpos
 * and lugaresRoubar lists. Night is forced by setting cicloDia to tempoDia.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

//Sujeira, ratos e cacador, curral de slimes
public class LimpezaTestes : Jogo
{
    /// <summary>
    /// Looked up anew on each use.
    /// </summary>
    static LocalSujeira Sujeira => Achar<LocalSujeira>("Sujeira");

    [Fact]
    public void Clientes_sujam_o_lugar_que_abre_a_loja_6_e_limpar_tira_a_sujeira()
    {
        Jogar("clicar NovoJogo", "clicar IniciarDia");
        Assert.True(Esperar(() => Sujeira.quantidadeSujeira > 0));
        // Each dirtying adds 10, and store 6 is still locked at this point.
        Assert.Equal(10, Sujeira.quantidadeSujeira);
        Assert.False(Construcoes.Instancia.lojasAbertas[6]);

        Assert.True(Esperar(() => Sujeira.nivel == 1));
        Jogar("quadros 120");
        // Reaching level 1 opens store 6 within 120 frames and fades in the first dirt sprite.
        Assert.True(Construcoes.Instancia.lojasAbertas[6]);
        Assert.True(Achar<SpriteRenderer>("Sujeira/Sujeira1").color.a > 0.9f);
        Assert.Contains(Sujeira, MasterLimpeza.Instancia.sujos);

        // A Limpar of 500 brings both quantity and level to 0 and moves the place to limpos.
        Sujeira.Limpar(500);
        Jogar("quadros 1");
        Assert.Equal((0, 0), (Sujeira.quantidadeSujeira, Sujeira.nivel));
        Assert.Contains(Sujeira, MasterLimpeza.Instancia.limpos);
    }

    /// <summary>
    /// Levels switch at 25, 75 and 125, checked on both sides of each edge, and only level 3 shows
    /// particles.
    /// </summary>
    [Theory]
    [InlineData(24, 0)]
    [InlineData(25, 1)]
    [InlineData(74, 1)]
    [InlineData(75, 2)]
    [InlineData(124, 2)]
    [InlineData(125, 3)]
    public void Nivel_de_sujeira_sobe_em_25_75_e_125_com_particulas_no_3(int quantidade, int nivel)
    {
        Jogar("quadros 1");
        Sujeira.quantidadeSujeira = quantidade;
        Jogar("quadros 1");

        Assert.Equal(nivel, Sujeira.nivel);
        Assert.Equal(nivel == 3, Achar("Sujeira/Particulas") != null);
    }

    [Fact]
    public void Rato_rouba_10_do_caixa_e_foge_e_o_cacador_pega_o_seguinte()
    {
        Jogar("clicar NovoJogo", "clicar IniciarDia", "quadros 1");
        var cacador = Achar<UnityEngine.AI.NavMeshAgent>("Cacador(Clone)");
        // 130 is past the level 3 edge of 125, which brings rats.
        Sujeira.quantidadeSujeira = 130;
        Assert.True(Esperar(() => Achar("Rato(Clone)") != null, 400));
        var rato = Achar("Rato(Clone)");
        // The rat heads for one of the places MasterLimpeza lists for theft.
        Assert.Contains(rato.GetComponent<MovimentoNav>().destino.GetComponent<CicloCompra>(), MasterLimpeza.Instancia.lugaresRoubar);

        // The theft shows −10 in the pop-up, then the rat turns to the exit and is removed.
        Assert.True(Esperar(() => Achar<Text>("Canvas/PopUpDinheiro/Texto").text == "-10", 600));
        Assert.Equal(Achar("Saida").transform, rato.GetComponent<MovimentoNav>().destino);
        Assert.True(Esperar(() => rato == null, 600));

        Assert.True(Esperar(() => Achar("Rato(Clone)") != null, 400));
        rato = Achar("Rato(Clone)");
        // The next rat is caught: the hunter opens its mouth and the rat is removed within 60
        // frames. The hunter stands more than 5 from the exit, so the rat was not removed at the
        // exit.
        Assert.True(Esperar(() => Achar<SpriteRenderer>("Cacador(Clone)/Boca").sprite.name == "bocaAberta", 600));
        Assert.True(Esperar(() => rato == null, 60));
        Assert.True(Vector3.Distance(cacador.transform.position, Achar("Saida").transform.position) > 5);

        // A still hunter lets the third rat live until the day ends, when it is sent to the exit.
        cacador.speed = 0;
        Assert.True(Esperar(() => Achar("Rato(Clone)") != null, 400));
        var noturno = Achar<UnityEngine.AI.NavMeshAgent>("Rato(Clone)");
        CalendarioRelogio.Instancia.cicloDia = CalendarioRelogio.Instancia.tempoDia;
        Jogar("quadros 2");
        Assert.Equal(Achar("Saida").transform.position, noturno.destination);
    }

    [Fact]
    public void Curral_compra_e_remove_slimes_que_limpam_de_dia_e_voltam_de_noite()
    {
        Jogar("clicar NovoJogo", "quadros 1");
        // Unlocks building 6 so the pen appears as icon #1.
        Construcoes.Instancia.AbrirConstrucao(6);
        Jogar("clicar Andar0/Andar/Slot1", "clicar Andar0/Andar/Slot1/Menu/Construcao", "quadros 1", "clicar Canvas/UIConstrucao/Painel/Conteudo/#1");
        Jogar("clicar Canvas/UIConstrucao/Specs/Construir", "quadros 1", "clicar Canvas/UIConstrucao/Fechar", "quadros 1");
        // Especial on a slot holding a pen opens MenuCurral bound to that pen.
        Jogar("clicar Andar0/Andar/Slot1", "quadros 1", "clicar Andar0/Andar/Slot1/Menu/Especial", "quadros 1");
        var curral = Achar<Slot>("Andar0/Andar/Slot1").loja.GetComponent<CurralSlimes>();
        Assert.Same(curral, Achar<MenuCurral>("Canvas/MenuCurral").curralAtual);

        Jogar("clicar Canvas/MenuCurral/Vaga0", "clicar Canvas/MenuCurral/Vaga1", "quadros 1", "clicar Canvas/MenuCurral/Remover1", "quadros 2");
        // The expected 200 is written as 500 − 150 − 200 + 50, after building the pen, filling two
        // vagas and removing one.
        Assert.Equal(500 - 150 - 200 + 50, FinancasePlasma.Instancia.dinheiroAtual);
        Assert.Equal("iconeLimpador", Achar<Image>("Canvas/MenuCurral/Vaga0/Icone0").sprite.name);
        // Vaga0 shows the cleaner icon, while the icon of the removed Vaga1 is hidden.
        Assert.False(Achar<Image>("Canvas/MenuCurral/Vaga1/Icone1").enabled);
        var limpador = Achar<MovimentoLimpador>("SlimeLimpador(Clone)");

        Achar<Totens>("Totens/Totem0").totem.Level = 0;
        Sujeira.quantidadeSujeira = 60;
        Jogar("clicar Canvas/MenuCurral/Fechar", "clicar IniciarDia", "quadros 1");
        // Starting the day adds 50 more, to 250.
        Assert.Equal(500 - 150 - 200 + 50 + 50, FinancasePlasma.Instancia.dinheiroAtual);
        // During the day the cleaner is busy, walks to the dirt and lowers it.
        Assert.True(Esperar(() => Sujeira.quantidadeSujeira < 60, 1500));
        Assert.True(limpador.oculpado);
        Assert.True(Vector3.Distance(limpador.transform.position, Sujeira.transform.position) < 2);

        CalendarioRelogio.Instancia.cicloDia = CalendarioRelogio.Instancia.tempoDia;
        Jogar("quadros 600");
        // At night it stands on the pen's first slot, and dirt set to 60 stays at 60 for 300
        // frames.
        Assert.Equal(curral.slots[0].transform.position, limpador.transform.position);
        Sujeira.quantidadeSujeira = 60;
        Jogar("quadros 300");
        Assert.Equal(60, Sujeira.quantidadeSujeira);
    }
}
