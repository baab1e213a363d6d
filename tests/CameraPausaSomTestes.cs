/*
 * Plays the game through Jogar's text commands, starting from a new game, and checks four things:
 * how the camera target moves, where it stops and how it zooms; the floor level and focusing on
 * totems; the pause menu's stop, resume, restart and quit; and the sound sliders and mixers. Each
 * test reads state through the singletons' Instancia and finds objects by path with Achar.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

//Camera, pausa e som
public class CameraPausaSomTestes : Jogo
{
    /// <summary>
    /// Read afresh on each use, so it follows the new instance after Reiniciar remakes the scene.
    /// </summary>
    static Transform Alvo => Movimentacao.Instancia.alvo;

    [Fact]
    public void Teclas_e_bordas_movem_o_alvo_nos_limites_e_a_rodinha_troca_o_zoom()
    {
        Jogar("clicar NovoJogo", "quadros 1", "tecla D 60");
        Assert.InRange(Alvo.position.x, 19, 21);
        Jogar("tecla W 30", "tecla A 30", "tecla S 30");
        // D 60 took x to about 20, and A 30 brings it back to about 10: half the frames undo half
        // the distance. W 30 followed by S 30 cancel out on y.
        Assert.InRange(Alvo.position.x, 9, 11);
        Assert.InRange(Alvo.position.y, -1, 1);
        Jogar("mouse 1919 540", "quadros 30", "mouse 960 0", "quadros 30", "mouse 960 540");
        // Pointer positions 1919 540 and 960 0 move the target by about +10 in x and -10 in y, 30
        // commands each.
        Assert.InRange(Alvo.position.x, 19, 21);
        Assert.InRange(Alvo.position.y, -11, -9);
        Jogar("tecla D 600", "tecla S 600");
        // Holding D and S for 600 far overshoots the range, so x stops at 64 to 64.5 and y at -10
        // to -10.5.
        Assert.InRange(Alvo.position.x, 64, 64.5f);
        Assert.InRange(Alvo.position.y, -10.5f, -10);

        Jogar("rodinha 1", "rodinha 1", "rodinha 1", "quadros 600");
        // Three wheel steps up give level 1 with a distance of 10, and one step down gives 20. The
        // 600 frames let the distance settle, and the camera sits that far behind the target in z.
        Assert.Equal(1, Movimentacao.Instancia.nivelZoom);
        Assert.Equal(10, Movimentacao.Instancia.distancia, 1);
        Jogar("rodinha -1", "quadros 600");
        Assert.Equal(20, Movimentacao.Instancia.distancia, 1);
        Assert.Equal(Alvo.position.z - 20, Camera.main.transform.position.z, 1);
    }

    [Fact]
    public void Nivel_do_andar_sobe_o_chao_da_camera_e_a_lava_e_focar_leva_o_alvo_ao_objeto()
    {
        Jogar("clicar NovoJogo", "quadros 1");
        Movimentacao.Instancia.AlterarNivel(2);
        Movimentacao.Instancia.AlterarNivel(1);
        Jogar("tecla S 300");
        Assert.Equal(2, Movimentacao.Instancia.nCam.nivel);
        // After AlterarNivel(2) and then AlterarNivel(1), nCam.nivel is expected to be 2, and
        // holding S for 300 still leaves the target between y -0.5 and 0.
        Assert.InRange(Alvo.position.y, -0.5f, 0);
        Assert.InRange(Achar("Lava").transform.position.y, -20.2f, -19.8f);

        Jogar("apontar Totens/Totem1", "tecla Mouse1 2", "quadros 1");
        Assert.Equal((-20f, 6f), (Alvo.position.x, Alvo.position.y));

        //Um totem ligado (como o carregar liga) com a camera num slot foca o alvo da camera, nao o slot
        Jogar("clicar Andar0/Andar/Slot1", "clicar Andar0/Andar/Slot1/Menu/Construcao", "quadros 1");
        var totem0 = Achar("Totens/Totem0");
        // Turning it off and on again runs its enable path with a camera slot already built.
        totem0.SetActive(false);
        totem0.SetActive(true);
        Jogar("apontar Totens/Totem0", "tecla Mouse1 2", "quadros 1");
        Assert.Equal((-20f, 0f), (Alvo.position.x, Alvo.position.y));
        Assert.Equal(new Vector3(6, 0, 0), Achar("Andar0/Andar/Slot1").transform.position);
    }

    [Fact]
    public void Escape_pausa_parando_o_jogo_e_retoma_reiniciar_refaz_a_cena_e_sair_fecha()
    {
        Jogar("tecla Escape", "quadros 1");
        // Before a new game, Escape opens no pause panel.
        Assert.Null(Achar("Canvas/Pausa"));
        Jogar("clicar NovoJogo", "clicar IniciarDia", "quadros 60", "tecla Escape", "quadros 1");
        float ciclo = CalendarioRelogio.Instancia.cicloDia;
        Jogar("quadros 60");
        Assert.NotNull(Achar("Canvas/Pausa"));
        Assert.Null(Achar("Canvas/Relogio"));
        Assert.Equal(0, Time.timeScale);
        // With timeScale 0, the stub's deltaTime is 0/60 = 0, so 60 frames leave cicloDia where it
        // was.
        Assert.Equal(ciclo, CalendarioRelogio.Instancia.cicloDia);

        Jogar("tecla Escape", "quadros 60");
        Assert.Null(Achar("Canvas/Pausa"));
        Assert.NotNull(Achar("Canvas/Relogio"));
        Assert.True(CalendarioRelogio.Instancia.cicloDia > ciclo);

        Jogar("tecla Escape", "quadros 1", "clicar Canvas/Pausa/Reiniciar");
        Assert.Equal(0, FinancasePlasma.Instancia.dinheiroAtual);
        Assert.False(CalendarioRelogio.Instancia.cicloAnda);
        // Restarting must not leave a second Gerente, and it sets timeScale back to 1.
        Assert.Single(Player.SceneObjects(), g => g.name == "Gerente");
        Assert.Equal(1, Time.timeScale);

        Jogar("clicar NovoJogo", "tecla Escape", "quadros 1", "clicar Canvas/Pausa/Sair");
        Assert.True(Player.quit);
    }

    [Fact]
    public void Sliders_de_som_vao_aos_mixers_o_painel_abafa_e_botoes_tocam()
    {
        Jogar("clicar NovoJogo", "quadros 1", "tecla Escape", "quadros 1", "clicar Canvas/Pausa/Som");
        var controles = Achar<ControlesSom>("Canvas/Pausa/PainelSom");
        Assert.True(controles.mixerMaster.GetFloat("abafado", out float abafado));
        Assert.Equal(450, abafado);
        Achar<Slider>("Canvas/Pausa/PainelSom/Master").value = -10;
        Achar<Slider>("Canvas/Pausa/PainelSom/Sfx").value = -20;
        Achar<Slider>("Canvas/Pausa/PainelSom/Musica").value = -30;
        Jogar("quadros 1");
        controles.mixerMaster.GetFloat("master", out float master);
        controles.mixerMaster.GetFloat("sfx", out float sfx);
        controles.mixerMaster.GetFloat("music", out float musica);
        controles.mixerSfx.GetFloat("sfx2", out float sfx2);
        // The mixerSfx value sfx2 follows the Sfx slider as well, so it reads -20 too.
        Assert.Equal((-10f, -20f, -30f, -20f), (master, sfx, musica, sfx2));
        Jogar("clicar Canvas/Pausa/Som");
        controles.mixerMaster.GetFloat("abafado", out abafado);
        Assert.Equal(22000, abafado);

        Jogar("tecla Escape", "quadros 1", "clicar IniciarDia");
        Assert.Equal("clique", Achar<AudioSource>("Gerente/SonsGerais").lastPlayed.name);
        Assert.Contains(Achar<AudioSource>("Gerente/Ambiente").lastPlayed.name, new[] { "vento", "passaros", "grilos" });
    }
}
