using UnityEngine;

public class IAEscolhas : MonoBehaviour
{

    //Monitorando a sujeira do interior do slime
    public int sujeira;
    //Velocidade de ir e vir da loja
    public float velocidade;

    //Energia maxima do slime para rolar o dado
    public int energiaTotal;
    private int energia;

    public int dinheiro;

    //Array de sprite renderes das embalagens
    public SpriteRenderer[] sacolas;

    public int idLoja;

    private MasterLimpeza mestre;
    void OnEnable()
    {
        // Integer Random.Range excludes the top, so starting energy runs from 2 to energiaTotal -
        // 1.
        energia = Random.Range(2,energiaTotal);
        mestre = MasterLimpeza.Instancia;
    }

    /// <summary>
    /// With energy left and the store open, the character looks for another shop; otherwise it
    /// heads for the exit. energiaTotal drops by one on every roll.
    /// </summary>
    public void RolarDado()
    {
        //Jogar o dado numero de vezes que o personagem desejar, e baseado no resultado ele ira para algum lugar da loja ou ele vai embora
        if(energia > 0 && Portal.Instancia.ligarTimer){
            Portal.Instancia.ProcurandoNovamente(gameObject);
        }
        else if(energia < 1 || !Portal.Instancia.ligarTimer){
            if (energiaTotal == 0){
                GetComponent<MovimentoNav>().DefinindoLocal(Portal.Instancia.saida.transform);
            }
            else{
                GetComponent<MovimentoNav>().DefinindoLocal(Portal.Instancia.saida.transform);
            }
        }
        energiaTotal--;
    }

    public void AlterarEnergia(int quantidade)
    {
        energia += quantidade;
    }

    public void ColocarSacola()
    {
        if(sacolas != null && sacolas.Length != 0){
            // Shows one random bag. If that bag is already visible nothing changes, so each call
            // adds at most one bag.
            int local = Random.Range(0,sacolas.Length);
            if(!sacolas[local].GetComponent<SpriteRenderer>().enabled){
                sacolas[local].GetComponent<SpriteRenderer>().enabled = true;
            }

        }
    }
}
