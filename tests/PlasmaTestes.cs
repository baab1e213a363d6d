/*
 * Tests plasma: bubbles on clients pop into plasma that is collected by pointing at it, and the
 * Spooky sliders spend plasma to raise the totems' levels. Plasma is read from FinancasePlasma and
 * its Canvas text. A slider's maxValue follows its totem's level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

//Bolhas de plasma e os totens
public class PlasmaTestes : Jogo
{
    static int Plasma => FinancasePlasma.Instancia.plasma;

    [Fact]
    public void Bolha_do_cliente_estoura_em_plasma_que_apontado_voa_e_soma_com_o_som_subindo()
    {
        Jogar("clicar NovoJogo", "clicar IniciarDia");
        Assert.True(Esperar(() => Achar("Slime(Clone)/Bolha") != null));
        // Clicking the bubble removes it and spawns a BolhaPlasma.
        Jogar("quadros 1", "clicar Slime(Clone)/Bolha", "quadros 40");
        Assert.Null(Achar("Slime(Clone)/Bolha"));
        Assert.NotNull(Achar("BolhaPlasma(Clone)"));

        var sons = Achar<AudioSource>("Gerente/SonsBolhas");
        Jogar("apontar BolhaPlasma(Clone)", "quadros 1", "apontar BolhaPlasma(Clone)", "quadros 1");
        // After two points the pitch is 1.05.
        Assert.Equal(1.05f, sons.pitch, 3);
        Assert.Equal("bolha", sons.lastPlayed.name);
        Jogar("mouse 960 540", "quadros 120");
        // Once the pointer leaves, the plasma goes from the starting 20 to 22.
        Assert.Equal(22, Plasma);
        Assert.Equal("22", Achar<Text>("Canvas/Plasma").text);

        var outro = Achar("Slime(Clone)");
        // A slime whose fourth child is active loses it within one frame after being moved onto
        // EstouradorPlasma.
        outro.transform.GetChild(3).gameObject.SetActive(true);
        outro.transform.position = Achar("EstouradorPlasma").transform.position;
        Jogar("quadros 1");
        Assert.False(outro.transform.GetChild(3).gameObject.activeSelf);
    }

    [Fact]
    public void Spooky_gasta_plasma_no_slider_e_cheio_sobe_o_nivel_do_totem()
    {
        Jogar("clicar NovoJogo", "quadros 1");
        var slider = Achar<Slider>("Canvas/Spooky0/Slider");
        var totem = Achar<Totens>("Totens/Totem0");
        Assert.Equal(10, slider.maxValue);

        Jogar("clicar Canvas/Spooky0", "quadros 30", "mouse 960 540", "quadros 100");
        float parado = slider.value;
        // Moving the mouse off stops the fill partway, between 1 and 9 of 10, and it holds there.
        // Each unit filled takes one plasma from 20.
        Assert.InRange(parado, 1, 9);
        Jogar("quadros 60");
        Assert.Equal(parado, slider.value);
        Assert.Equal(20 - parado, Plasma);

        Jogar("clicar Canvas/Spooky0");
        // Clicking again fills the slider. At 10 the totem goes to level 2, the maximum becomes
        // 20, the second level mark turns white and stars appear.
        Assert.True(Esperar(() => totem.totem.Level == 2, 600));
        Assert.Equal(20, slider.maxValue);
        Assert.Equal(Color.white, totem.levels[1].color);
        Assert.NotNull(Achar("Estrelas(Clone)"));

        // With no plasma the slider stays where it is.
        FinancasePlasma.Instancia.AlterandoPlasma(-Plasma);
        Jogar("quadros 100");
        float semPlasma = slider.value;
        Jogar("quadros 60");
        Assert.Equal(semPlasma, slider.value);

        Jogar("clicar IniciarDia", "quadros 1");
        // Totem0 at level 2 brings 13 clients, written as 7 + 2 × 3.
        Assert.Equal(7 + 2 * 3, Portal.Instancia.quantidadeClientes);
    }

    [Fact]
    public void Totem_de_nivel_zero_pede_metade_do_custo_e_depois_custo_vezes_nivel()
    {
        Jogar("clicar NovoJogo", "quadros 1");
        var slider = Achar<Slider>("Canvas/Spooky1/Slider");
        // Totem1 at level 0 asks 5, half of the 10 it asks at level 1.
        Assert.Equal(5, slider.maxValue);

        Jogar("clicar Canvas/Spooky1");
        Assert.True(Esperar(() => Achar<Totens>("Totens/Totem1").totem.Level == 1, 600));
        Assert.Equal(10, slider.maxValue);
    }
}
