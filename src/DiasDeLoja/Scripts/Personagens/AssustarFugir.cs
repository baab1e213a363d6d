/*
 * Scaring plays the "assustado" state on the root's first-child animator, takes 5 energy through
 * IAEscolhas and lets RolarDado choose the next destination.
 */
using UnityEngine;

public class AssustarFugir : MonoBehaviour
{
    private Animator anima;
    IAEscolhas escolhas;
    void OnEnable()
    {
        anima = transform.root.GetChild(0).GetComponent<Animator>();
        escolhas = GetComponent<IAEscolhas>();
    }

    public void AssustarPersonagem() {
        anima.Play("assustado");
        escolhas.AlterarEnergia(-5);
        escolhas.RolarDado();
    }
}
