/*
 * Plays the calendar and the client cycle, sometimes pushing time forward by setting the clock
 * fields directly. The tests read day, month and year from CalendarioRelogio and check the clock
 * and season images. They check the end-of-day report built from FinancasePlasma's daily totals,
 * and follow a spawned slime from its totem through a queue to the exit.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

//O ciclo do dia e os clientes
public class DiaTestes : Jogo
{
    static CalendarioRelogio Calendario => CalendarioRelogio.Instancia;

    /// <summary>
    /// Puts the cycle 0.05 before its end so the day closes within a few frames, then waits up to
    /// 10 frames for the report and closes it.
    /// </summary>
    static void AcabarDia()
    {
        Calendario.cicloDia = Calendario.tempoDia - 0.05f;
        Assert.True(Esperar(() => Achar("Canvas/Relatorio") != null, 10));
        Jogar("clicar Canvas/Relatorio/Fechar", "quadros 1");
    }

    [Fact]
    public void Dia_gira_o_ponteiro_acaba_com_relatorio_e_vira_mes_e_ano()
    {
        Jogar("clicar NovoJogo", "clicar IniciarDia", "quadros 60");
        Assert.NotEqual(0, Achar("Canvas/Relogio/Ponteiro").transform.rotation.z);
        Assert.Equal("1", Achar<Text>("Canvas/Relogio/Dia").text);
        // Store 1 is still locked on day 1 and opens when day 2 starts.
        Assert.False(Construcoes.Instancia.lojasAbertas[1]);

        Assert.True(Esperar(() => Achar("Canvas/Relatorio") != null, 2000));
        Assert.True(FinancasePlasma.dinheiroGanhoDia > 0);
        Assert.Equal(FinancasePlasma.dinheiroGanhoDia.ToString(), Achar<Text>("Canvas/Relatorio/Dinheiro").text);
        Assert.Equal(FinancasePlasma.plasmaGanhoDia.ToString(), Achar<Text>("Canvas/Relatorio/Plasma").text);
        // The end of the day plays one of two sounds.
        Assert.Contains(Achar<AudioSource>("Gerente/SonsGerais").lastPlayed.name, new[] { "sino", "apito" });
        Jogar("clicar Canvas/Relatorio/Fechar", "quadros 300");
        Assert.False(Calendario.cicloAnda);

        Jogar("clicar IniciarDia", "quadros 1");
        Assert.Equal("2", Achar<Text>("Canvas/Relogio/Dia").text);
        Assert.True(Construcoes.Instancia.lojasAbertas[1]);

        // Day 28 rolls over to day 1 of month 2, so a month has 28 days here.
        Calendario.dia = 28;
        AcabarDia();
        Assert.Equal((1, 2), (Calendario.dia, Calendario.mes));
        Assert.Equal("Verao", Achar<Image>("Canvas/Relogio/Mes").sprite.name);
        Assert.Equal("summer", Achar<Image>("Canvas/Estacoes/Estacao").sprite.name);

        // From month 4, day 28, the next day is 1/1 of year 2, so a year has 4 months.
        Calendario.mes = 4;
        Calendario.dia = 28;
        Jogar("clicar IniciarDia");
        AcabarDia();
        Assert.Equal((1, 1, 2), (Calendario.dia, Calendario.mes, Calendario.ano));
        Assert.Equal("Ano: 2", Achar<Text>("Canvas/Estacoes/Ano").text);
    }

    [Fact]
    public void Clientes_saem_do_totem_fazem_fila_compram_e_vao_embora_pela_saida()
    {
        Jogar("clicar NovoJogo", "clicar IniciarDia");
        Assert.True(Esperar(() => Achar("Slime(Clone)") != null));
        var cliente = Achar("Slime(Clone)");
        Assert.Equal("Abrir", Achar<Animator>("Totens/Totem0/Porta").state);

        var fila = Achar<Fila>("LojaInicial/Fila");
        Assert.True(Esperar(() => fila.fila.Contains(cliente)));
        Assert.True(Esperar(() => Achar("TextoGanho(Clone)") != null));
        Assert.StartsWith("+", Achar<Text>("TextoGanho(Clone)/Texto").text);
        // A purchase shows a gain between 27 and 32 and raises the money above the starting 500.
        Assert.InRange(int.Parse(Achar<Text>("TextoGanho(Clone)/Texto").text), 27, 32);
        Assert.True(FinancasePlasma.Instancia.dinheiroAtual > 500);

        Vector3 ultima = default;
        // Keeps the last position seen while the clone exists, so the exit check uses the spot
        // where it was removed.
        Assert.True(Esperar(() => { if (cliente != null) ultima = cliente.transform.position; return cliente == null; }));
        Assert.True(Vector3.Distance(ultima, Achar("Saida").transform.position) < 1.5f);

        Assert.True(Esperar(() => !CalendarioRelogio.Instancia.cicloAnda));
        Jogar("quadros 600");
        // After the day ends and 600 frames pass, the totem door is shut and no slime is left.
        Assert.Equal("Fechar", Achar<Animator>("Totens/Totem0/Porta").state);
        Assert.Null(Achar("Slime(Clone)"));
    }

    [Fact]
    public void Cliente_sem_dinheiro_para_loja_nenhuma_vai_direto_para_a_saida()
    {
        // Zeroes the money on the totem's personagem before the game starts, so the spawned slime
        // can afford no store.
        Achar<Totens>("Totens/Totem0").totem.personagem.GetComponent<IAEscolhas>().dinheiro = 0;
        Jogar("clicar NovoJogo", "clicar IniciarDia");
        Assert.True(Esperar(() => Achar("Slime(Clone)") != null));

        // Its destination is the exit right away, and the initial store's queue stays empty.
        Assert.Equal(Achar("Saida").transform, Achar<MovimentoNav>("Slime(Clone)").destino);
        Assert.Empty(Achar<Fila>("LojaInicial/Fila").fila);
    }
}
