/*
 * Tracks how dirty a spot is and turns the amount into a level from 0 to 3 at the thresholds 25,
 * 75 and 125. Each frame it keeps the spot in exactly one of MasterLimpeza's limpos or sujos lists
 * and fades in one dirt sprite per level. At level 3 it also turns on the particle object.
 * Characters tagged Personagem that have IAEscolhas add their sujeira value when they enter the
 * trigger, with the total capped at 200. Cleaners tagged Limpador are counted while they stay
 * inside. Every 2 seconds the amount drops by twice that count. Limpar lets other code subtract
 * directly.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalSujeira : MonoBehaviour
{
    /// <summary>
    /// nivel is recomputed from quantidadeSujeira every Update, so any value written from outside
    /// lasts at most one frame.
    /// </summary>
    public int nivel;
    //nivel 0 limpo, nivel 1 com pouca sujeira e nivel 2 sujo, nivel 3 muito sujo

    public int quantidadeSujeira;
    public FadeInOutChamando sujeira1;
    public FadeInOutChamando sujeira2;
    public FadeInOutChamando sujeira3;

    public GameObject particula;

    //Para impedir varios personagens de limpar ao mesmo tempo em um lugar
    float timer;
    int quantos;
    public List<GameObject> quais;

    void Update()
    {
        // Example: an amount of 60 falls in 25 to 74 and gives level 1; 130 is 125 or more and
        // gives level 3.
        if(quantidadeSujeira < 25)
        {
            nivel = 0;

            //Comandos para limpos e sujos
            if (!MasterLimpeza.Instancia.limpos.Contains(this))
            {
                MasterLimpeza.Instancia.limpos.Add(this);
            }

            if (MasterLimpeza.Instancia.sujos.Contains(this))
            {
                MasterLimpeza.Instancia.sujos.Remove(this);
            }
        }
        else if (quantidadeSujeira < 75)
        {
            nivel = 1;

            //Comandos para limpos e sujos
            if (MasterLimpeza.Instancia.limpos.Contains(this))
            {
                MasterLimpeza.Instancia.limpos.Remove(this);
            }

            if (!MasterLimpeza.Instancia.sujos.Contains(this))
            {
                MasterLimpeza.Instancia.sujos.Add(this);
            }
        }
        else if (quantidadeSujeira < 125)
        {
            nivel = 2;

            //Comandos para limpos e sujos
            if (MasterLimpeza.Instancia.limpos.Contains(this))
            {
                MasterLimpeza.Instancia.limpos.Remove(this);
            }

            if (!MasterLimpeza.Instancia.sujos.Contains(this))
            {
                MasterLimpeza.Instancia.sujos.Add(this);
            }
        }
        else
        {
            //Comandos para limpos e sujos
            if (MasterLimpeza.Instancia.limpos.Contains(this))
            {
                MasterLimpeza.Instancia.limpos.Remove(this);
            }

            if (!MasterLimpeza.Instancia.sujos.Contains(this))
            {
                MasterLimpeza.Instancia.sujos.Add(this);
            }

            nivel = 3;
        }


        //Alterando nivels de sujeiras
        if (nivel == 0)
        {
            sujeira1.FadeOut();
            sujeira2.FadeOut();
            sujeira3.FadeOut();

            particula.SetActive(false);
        }
        else if(nivel == 1)
        {
            sujeira1.FadeIn();
            sujeira2.FadeOut();
            sujeira3.FadeOut();

            particula.SetActive(false);

            // Whenever a spot is at level 1 and lojasAbertas[6] is false, AbrirConstrucao(6) is
            // called.
            if(Construcoes.Instancia.lojasAbertas[6] == false)
            {
                Construcoes.Instancia.AbrirConstrucao(6);
                Debug.Log("Chamar Tuto daqui");
            }
        }
        else if (nivel == 2)
        {
            sujeira1.FadeIn();
            sujeira2.FadeIn();
            sujeira3.FadeOut();

            particula.SetActive(false);
        }
        else
        {
            sujeira1.FadeIn();
            sujeira2.FadeIn();
            sujeira3.FadeIn();

            particula.SetActive(true);
        }
    }

    private void FixedUpdate()
    {
        // Example: with 3 cleaners inside, 6 is removed at the end of each 2-second window. Unlike
        // Limpar, this subtraction is not clamped, but any value below 25 still maps to level 0.
        if(timer > 0)
        {
            timer -= Time.deltaTime;
        }
        else
        {
            if(quantidadeSujeira > 0)
            {
                quantidadeSujeira -= quantos * 2;
            }

            timer = 2;
            // Clearing the set means a cleaner is counted again in the next window only if
            // OnTriggerStay sees it still inside.
            quais.Clear();
            quantos = 0;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Personagem" && other.gameObject.GetComponent<IAEscolhas>() != null)
        {
            quantidadeSujeira += other.gameObject.GetComponent<IAEscolhas>().sujeira;
        }

        // The cap of 200 is applied only here, after a character adds dirt.
        if(quantidadeSujeira > 200)
        {
            quantidadeSujeira = 200;
        }
    }

    private void OnTriggerStay(Collider other)
    {
        // The root object is stored, so a cleaner with several colliders counts once.
        if(other.tag == "Limpador" && !quais.Contains(other.transform.root.gameObject))
        {
            quais.Add(other.transform.root.gameObject);
        }

        quantos = quais.Count;
    }

    /// <summary>
    /// Subtracts only when some dirt remains, then clamps the result at 0.
    /// </summary>
    public void Limpar(int quantidade)
    {
        if (quantidadeSujeira > 0)
        {
            quantidadeSujeira -= quantidade;
        }

        if (quantidadeSujeira < 0)
        {
            quantidadeSujeira = 0;
        }
    }
}
