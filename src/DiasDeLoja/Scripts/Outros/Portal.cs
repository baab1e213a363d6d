/*
 * Spawns customers over a day and sends each one either to a shop queue it can afford or to the
 * exit. CalcularSpawnRate spreads the total count in clientes over the day length. While
 * ligarTimer is on, Update calls ChamarClientes every velocidadeSpawn seconds until that time runs
 * out. ChamarClientes draws a LevelTotem through EscolherCliente and instantiates its prefab, and
 * ProcurarLoja picks the destination. ProcurandoNovamente repeats that choice for a customer
 * already in the scene. Instancia is set in Awake and read by totems, customers and thieves.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Portal : MonoBehaviour
{
    public bool modoTurbo;
    private float tempoSpawn;
    public static Portal Instancia;
    [Header("ObjetosGlobais")]
    public NavMeshSurface surface;
    [Header("Instanciar Monstros")]
    //tabela de monstros a serem criados
    public List<LevelTotem> clientes;
    public bool instanciar;

    private float velocidadeSpawn;

    //Controla o timer dado para os clientes internos
    [HideInInspector]
    public bool ligarTimer;
    [Header("RestPlaces")]
    //Inserir local de descanso
    public List<GameObject> descanso;
    //Variaveis de controle
    private float timer;
    public GameObject saida;
    public Transform[] locais;
    [Tooltip("colocar entrada em que aparecem emoticons acima do personagem que nao conseguir entrar por falta de dinheiro ou algo mais")]
    public GameObject entrada;
    private bool primeiro = true;
    List<GameObject> lojasPossiveis = new List<GameObject>();
    public int quantidadeClientes;
    [Header("Lojas")]
    public List<GameObject> lojas;


    void Awake()
    {
        Instancia = this;
    }
    public void CalcularSpawnRate()
    {
        // tempoSpawn also serves as the remaining spawn window that Update counts down.
        tempoSpawn = CalendarioRelogio.Instancia.tempoDia;
        quantidadeClientes = 0;
        for (int i = 0; i < clientes.Count; i++)
        {
            quantidadeClientes += clientes[i].quantidade;
        }
        // Interval between spawns: a 120-second day with quantities 10 and 20 gives 30 customers,
        // one every 4 seconds.
        velocidadeSpawn = tempoSpawn / quantidadeClientes;
    }

    /// <summary>
    /// Picks a random entry with stock left and decrements its quantidade, which changes the shared
    /// LevelTotem object itself. Empty entries are removed from clientes and the draw is retried,
    /// so each retry shortens the list; it returns -1 once the list is empty.
    /// </summary>
    private int EscolherCliente()
    {
        if (clientes.Count > 0)
        {
            int local = Random.Range(0, clientes.Count);
            if (clientes[local].quantidade > 0)
            {
                clientes[local].quantidade--;
                return local;
            }
            else
            {
                clientes.Remove(clientes[local]);
                return EscolherCliente();
            }
        }
        return -1;
    }

    private void ChamarClientes()
    {
        if (instanciar)
        {
            int clienteEscolha = EscolherCliente();

            if (clienteEscolha == -1)
            {
                // No entries are left, so spawning stays off until instanciar is set again.
                instanciar = false;
            }
            else
            {
                
                if(locais.Length > 0){
                    GameObject caixaLocal;
                    // The spawn point is locais indexed by the prefab's IAEscolhas.idLoja, so that
                    // index must be within locais.
                    GameObject clone = Instantiate(clientes[clienteEscolha].personagem, locais[clientes[clienteEscolha].personagem.GetComponent<IAEscolhas>().idLoja].position, clientes[clienteEscolha].personagem.transform.rotation);
                    // Only the first customer this Portal spawns gets its EstourarPlasma chances
                    // set to 10.
                    if(primeiro){
                        clone.transform.GetChild(3).GetComponent<EstourarPlasma>().chances = 10;
                        primeiro = false;
                    }
                    caixaLocal = ProcurarLoja(clone.GetComponent<IAEscolhas>().dinheiro);
                    // A shop's queue is the Fila on its first child; a customer who can afford
                    // nothing walks straight to the exit.
                    if(caixaLocal != saida){
                        caixaLocal.transform.GetChild(0).gameObject.GetComponent<Fila>().EntrarFila(clone);
                    }else{
                        clone.GetComponent<MovimentoNav>().DefinindoLocal(caixaLocal.transform);
                    }
                }else{
                    // Without locais the customer appears at the portal's own position.
                    GameObject clone = Instantiate(clientes[clienteEscolha].personagem, transform.position, clientes[clienteEscolha].personagem.transform.rotation);
                    GameObject caixaLocal = ProcurarLoja(clone.GetComponent<IAEscolhas>().dinheiro);
                    if(caixaLocal != saida){
                        caixaLocal.transform.GetChild(0).gameObject.GetComponent<Fila>().EntrarFila(clone);
                    }else{
                        clone.GetComponent<MovimentoNav>().DefinindoLocal(caixaLocal.transform);
                    }
                }
            }

        }
    }

    public void ProcurandoNovamente(GameObject clone)
    {   
        GameObject caixaLocal = ProcurarLoja(clone.GetComponent<IAEscolhas>().dinheiro);
        if(caixaLocal != saida){
            caixaLocal.transform.GetChild(0).gameObject.GetComponent<Fila>().EntrarFila(clone);
        }else{
            if(clone != null && caixaLocal != null){
                clone.GetComponent<MovimentoNav>().DefinindoLocal(caixaLocal.transform);
            }
        }
        
        
    }


    /// <summary>
    /// Collects every shop whose Fila price is at most dinheiro and returns one of them at random,
    /// or saida if none qualifies. With dinheiro 15 and prices 10 and 20, only the first shop is
    /// possible. lojasPossiveis is a reused buffer that is cleared on each call.
    /// </summary>
    public GameObject ProcurarLoja(float dinheiro){
        if(lojasPossiveis.Count > 0){
            lojasPossiveis.Clear();
        }
        for(int i = 0; i < lojas.Count; i++){
            if(dinheiro >= lojas[i].transform.GetChild(0).gameObject.GetComponent<Fila>().preco){
                lojasPossiveis.Add(lojas[i]);
            }
        }
        if(lojasPossiveis.Count > 0){
            return lojasPossiveis[Random.Range(0,lojasPossiveis.Count)];
        }else{
            return saida;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (ligarTimer)
        {
            // tempoSpawn only decreases here, so once it reaches zero no more customers are called
            // until CalcularSpawnRate resets it.
            tempoSpawn -= Time.deltaTime;
            //Primeira instancia caso necessario
            if (tempoSpawn > 0)
            {
                timer -= Time.deltaTime;
                // timer starts at zero, so the first call happens on the first counted frame.
                if (timer <= 0)
                {
                    ChamarClientes();

                    //Timer vai para o valor inicial para poder fazer a proxima instancia
                    timer = velocidadeSpawn;
                }
            }
        }
    }


}
