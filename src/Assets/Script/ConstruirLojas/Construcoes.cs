/*
 * Singleton registry of shop and front building slots, with one bool list for each kind marking
 * which slots are open; ES3 saves and loads both lists under fixed keys. Start appends one false
 * per slot to each list, then marks index 0 of each as open. IrParaConstrucao and SairConstrucao
 * pass the Movimentacao camera target between a chosen building and alvoCamera.
 */
using System.Collections.Generic;
using UnityEngine;

public class Construcoes : MonoBehaviour
{
    public bool rolar;
    public static Construcoes Instancia;

    public BaseLojas[] ConstrucoesLojas;
    public BaseLojas[] construcoesFrente;

    public List<bool> lojasAbertas;
    public List<bool> frentesAbertas;

    public GameObject uiConstrucao;

    public Transform alvoCamera;
    Movimentacao movimentacao;

    public Transform localConstrucao;

    private void Awake()
    {
        Instancia = this;
    }

    public void Salvar()
    {
        ES3.Save("listaLojas", lojasAbertas);
        ES3.Save("listaFrente",frentesAbertas);
    }
    public void Carregar()
    {
        lojasAbertas = ES3.Load<List<bool>>("listaLojas");
        frentesAbertas= ES3.Load<List<bool>>("listaFrente");
    }
    // Start is called before the first frame update
    void Start()
    {
        movimentacao = Movimentacao.Instancia;
        for (int i = 0; i < ConstrucoesLojas.Length; i++)
        {
            lojasAbertas.Add(false);
        }

        for (int j = 0; j < construcoesFrente.Length; j++)
        {
            frentesAbertas.Add(false);
        }

        // Index 0 of each list starts open, so this throws if either array is empty.
        lojasAbertas[0] = true;
        frentesAbertas[0] = true;
    }

    public void IrParaConstrucao(Transform local)
    {
        localConstrucao = local;
        // Forces zoom preset 1 and turns panning off, so the camera stays on the building until
        // SairConstrucao restores alvoCamera and mover.
        movimentacao.nivelZoom = 1;
        movimentacao.alvo = local;
        movimentacao.mover = false;
    }

    public void SairConstrucao()
    {
        movimentacao.alvo = alvoCamera;
        movimentacao.mover = true;
        if (uiConstrucao.activeSelf)
        {
            uiConstrucao.SetActive(false);
        }
    }

    public void Valendo()
    {
        rolar = true;
    }

    public void NaoValendo()
    {
        rolar = false;
    }

    /// <summary>
    /// num indexes lojasAbertas, which Start sized to match ConstrucoesLojas, so an index past that
    /// length throws.
    /// </summary>
    public void AbrirConstrucao(int num)
    {
        lojasAbertas[num] = true;
    }

    public void AbrirConstrucaoFrente(int num)
    {
        frentesAbertas[num] = true;
    }
}
