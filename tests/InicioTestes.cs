/*
 * Covers the opening state of a new game, the money counter and its colors, the daily totals and
 * the money pop-up. It also covers the player name logged at start and the setup of the ES2 type
 * table. Each test runs on a fresh game from Jogo, whose console output lands in log.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

//Inicio, dinheiro, Steam, ES2Init, e o ES3 pelo Salvamento
public class InicioTestes : Jogo
{
    [Theory]
    [InlineData(0, "10 dias de Red Rock")]
    [InlineData(1, "10 days of Red Rock")]
    public void NovoJogo_mostra_o_presente_inicial_a_versao_e_o_titulo_no_idioma(int idioma, string titulo)
    {
        // The language index picks the title, and the scene is reloaded so the setting applies.
        Cena.idioma = idioma;
        Cena.Carregar();
        Jogar("clicar NovoJogo", "quadros 120");

        Assert.Equal("500", Achar<Text>("Canvas/Dinheiro").text);
        Assert.Equal(Color.white, Achar<Text>("Canvas/Dinheiro").color);
        Assert.Equal("20", Achar<Text>("Canvas/Plasma").text);
        Assert.Equal("1.0", Achar<Text>("Canvas/Versao").text);
        Assert.Equal(titulo, Achar<Text>("Canvas/Titulo").text);
    }

    [Fact]
    public void Contador_de_dinheiro_corre_em_verde_ou_vermelho_e_o_dia_soma_so_ganhos()
    {
        Jogar("clicar NovoJogo", "quadros 120");
        var financas = FinancasePlasma.Instancia;
        var texto = Achar<Text>("Canvas/Dinheiro");
        // Zeroes the day's totals so only the changes below count.
        FinancasePlasma.ResetarDia();

        financas.AlterandoDinheiro(50);
        Jogar("quadros 1");
        // Green while counting up, and white again once 550 is reached after 60 frames.
        Assert.Equal(Color.green, texto.color);
        Jogar("quadros 60");
        Assert.Equal("550", texto.text);
        Assert.Equal(Color.white, texto.color);

        financas.AlterandoDinheiro(-300);
        Jogar("quadros 1");
        // Red while counting down from 550 to 250.
        Assert.Equal(Color.red, texto.color);
        Jogar("quadros 120");
        Assert.Equal("250", texto.text);

        financas.AlterandoPlasma(5);
        financas.AlterandoPlasma(-3);
        // Only gains add up: the −300 and the −3 leave the day's totals at 50 and 5.
        Assert.Equal(50, FinancasePlasma.dinheiroGanhoDia);
        Assert.Equal(5, FinancasePlasma.plasmaGanhoDia);

        var popUp = Achar<Text>("Canvas/PopUpDinheiro/Texto");
        PopUpDinheiro.Instancia.Alarmar(-10);
        Assert.Equal("-10", popUp.text);
        Assert.Equal(Color.red, popUp.color);
        Assert.Equal("PopUpDinheiro", Achar<Animator>("Canvas/PopUpDinheiro").state);
        PopUpDinheiro.Instancia.Alarmar(10);
        Assert.Equal(Color.green, popUp.color);
    }

    [Fact]
    public void Steam_registra_o_nome_do_jogador()
    {
        Jogar("quadros 1");

        // The OS user name is expected in the console output captured by Jogo.
        Assert.Contains(Environment.UserName, log.ToString());
    }

    [Fact]
    public void ES2Init_preenche_a_tabela_de_tipos_e_some()
    {
        // Clears the ES2 state so the reload has to fill it again.
        ES2.initialised = false;
        ES2TypeManager.types = null;
        Cena.Carregar();
        Jogar("quadros 1");

        Assert.True(ES2.initialised);
        Assert.IsType<ES2_Vector3>(ES2TypeManager.types[typeof(Vector3)]);
        Assert.IsType<ES2_GameObject>(ES2TypeManager.types[typeof(GameObject)]);
        // The ES2Init object removes itself once done.
        Assert.Null(Achar("ES2Init"));
    }
}
