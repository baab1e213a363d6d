/*
 * Checks visual effects frame by frame: the Aviso fade, the bat's rotation, the Turbo speed
 * change, the gain text's lifetime and the scare on click.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

//Os efeitos que o jogador ve
public class EfeitosTestes : Jogo
{
    [Fact]
    public void Susto_turbo_destruir_com_tempo_fades_e_o_log_do_clique()
    {
        var aviso = Achar<SpriteRenderer>("Aviso");
        Jogar("quadros 105");
        // Fully visible by frame 105 and faded out 130 frames later.
        Assert.True(aviso.color.a >= 0.99f);
        Jogar("quadros 130");
        Assert.True(aviso.color.a <= 0.01f);
        var morcego = Achar("Morcego").transform;
        Assert.True(Esperar(() => morcego.rotation.z > 0.1f, 60));
        var r = morcego.rotation;
        // The rotation must stay a unit quaternion.
        Assert.Equal(1, r.x * r.x + r.y * r.y + r.z * r.z + r.w * r.w, 3);

        Jogar("clicar NovoJogo", "clicar IniciarDia");
        Assert.True(Esperar(() => Achar("Slime(Clone)") != null));
        var agente = Achar<NavMeshAgent>("Slime(Clone)");
        // Speed goes from 4 to 8 and then back to 4 once the slime is past Turbo.
        Assert.True(Esperar(() => agente.speed == 8));
        Assert.True(Esperar(() => agente.speed == 4));
        Assert.True(agente.transform.position.x > Achar("Turbo").transform.position.x);

        Assert.True(Esperar(() => Achar("TextoGanho(Clone)") != null));
        var texto = Achar("TextoGanho(Clone)");
        Jogar("quadros 61");
        // The gain text is destroyed within 61 frames.
        Assert.True(texto == null);

        var cliente = Achar("Slime(Clone)");
        Jogar("clicar Slime(Clone)");
        Assert.Equal("assustado", cliente.transform.GetChild(0).GetComponent<Animator>().state);
        // The click is written to the console output that Jogo captures in log.
        Assert.Contains("Slime(Clone)", log.ToString());
        Assert.True(Esperar(() => cliente.GetComponent<MovimentoNav>().destino == Achar("Saida").transform, 3));
    }
}
