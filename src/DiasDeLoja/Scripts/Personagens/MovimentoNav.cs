/*
 * Drives a character's NavMeshAgent and the visuals that follow its movement. DefinindoLocal
 * records destino and sets the agent target, falling back to the portal exit when given null.
 * Update plays the idle or walking animation, flips the sprite by horizontal velocity, sets
 * avoidance priority by distance to destino and starts a coroutine to cross off-mesh links.
 * Comprando is static, so one value is shared by every character; when it is false, each character
 * not already bound for the exit is steered there every frame. reagindo, toggled by Oculpado and
 * Desoculpado, stops Update from overriding another animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class MovimentoNav : MonoBehaviour
{
    [Header("Caracteristicas")]
    public int idRaca;

    [HideInInspector] public NavMeshAgent agent;
    [HideInInspector] public bool reagindo;
    private float velocidadeChar;

    [HideInInspector] public Transform destino;
    [HideInInspector] public static bool Comprando;

    private Animator anima;
    private GameObject personagemBase;


    //olhos para os personagens que tem das cores basicas e tem olhos 
    [Header("Ajustes Animacao")]
    public OlhosSlimes olhoDir;
    public OlhosSlimes olhoEsq;
    public Complementos boca;

    private bool MoveAcrossNavMeshesStarted;

    private float distancia;

    private int prioridade;

    private Vector3 posicaoLoja;
    private void Awake()
    {
        agent = GetComponent<NavMeshAgent>();
    }
    void Start()
    {
        // This base speed is what Turbo multiplies and DesativarTurbo restores; with speed 3.5,
        // Turbo(2) gives 7.
        velocidadeChar = agent.speed;
        // Each instance's Start overwrites the shared flag with the calendar's cicloAnda.
        Comprando = CalendarioRelogio.Instancia.cicloAnda;
        prioridade = Random.Range(0, 100);

        personagemBase = transform.GetChild(0).gameObject;
        anima = personagemBase.GetComponent<Animator>();
        agent.avoidancePriority = Random.Range(0, 100);
    }

    //Metodo para quando o loja fechar
    public void Fechando(){
        // Only the agent target changes; destino keeps its old value.
        agent.SetDestination(Portal.Instancia.saida.transform.position);
    }

    public void Turbo(float multiplo)
    {
        agent.speed = velocidadeChar * multiplo;
    }

    public void DesativarTurbo()
    {
        agent.speed = velocidadeChar;
    }

    public void DefinindoLocal(Transform local)
    {
        if(local == null){
            local = Portal.Instancia.saida.transform;
        }
        destino = local;
        agent.SetDestination(destino.position);
    }

    public void Oculpado(){
        reagindo = true;
    }

    public void Desoculpado(){
        reagindo = false;
    }

    private void Update()
    {

        //Sempre que o loja fecha ele vai em direcao a saida
        if(!Comprando && destino != Portal.Instancia.saida.transform){
            // destino is left unchanged, so the distance and priority checks below still refer to
            // the old target.
            agent.SetDestination(Portal.Instancia.saida.transform.position);
        }
        //Caso o destino seja diferente de null fazer a comparacao da distancia e respeitar regra de movimentacao
        if(destino != null){
            distancia = Vector3.Distance(transform.position, destino.position);
        }else{
            destino = Portal.Instancia.saida.transform;
        }
        

        // The character counts as standing still when both horizontal velocity components are
        // within ±0.8.
        if (agent.velocity.x < 0.8f && agent.velocity.x > -0.8f && agent.velocity.z < 0.8f && agent.velocity.z > -0.8f)
        {
            if(!reagindo){
                anima.Play("parado");
            }   
        }
        else
        {
            if(!reagindo){
                anima.Play("andando");
                        
            }
        }


        //Olhar para a esquerda
        if (agent.velocity.x > 0.8f)
        {
            // Between -0.8 and 0.8 the last facing is kept. Only personagemBase is flipped, while
            // y and z come from the root's scale.
            personagemBase.transform.localScale = new Vector3(1f, transform.localScale.y, transform.localScale.z);
            if (olhoDir != null && olhoEsq != null)
            {
                olhoDir.lado = false;
                olhoEsq.lado = false;
                if(boca != null){
                    boca.lado = false;
                }
            }

        }//Olhar para a direita
        else if (agent.velocity.x < -0.8f)
        {
            personagemBase.transform.localScale = new Vector3(-1f, transform.localScale.y, transform.localScale.z);
            if (olhoDir != null && olhoEsq != null)
            {
                olhoDir.lado = true;
                olhoEsq.lado = true;
                if(boca != null){
                    boca.lado = true;
                }
            }
        }

        //Prioridade de movimentacao

        if(distancia < 3){
            // Unity treats a higher avoidancePriority as less important, so within 3 units of its
            // target the agent yields to others. At exactly 3 neither branch runs and the value
            // stays as it is.
            agent.avoidancePriority = 99;
        }
        else if(distancia > 3 && agent.avoidancePriority != prioridade){
            agent.avoidancePriority = prioridade;
        }

        
        // The flag stops a second coroutine from starting while the agent still reports being on
        // the link.
        if(agent.isOnOffMeshLink && !MoveAcrossNavMeshesStarted){
            StartCoroutine(MoveAcrossNavMeshLink());
            MoveAcrossNavMeshesStarted = true;
        }


    }

    /// <summary>
    /// Moves the character in a straight line to the link's end, raised by baseOffset, over one
    /// second of frame time, then returns control with CompleteOffMeshLink. At 60 frames per second
    /// t grows by about 0.017 a frame, so the crossing takes about 60 frames.
    /// </summary>
    IEnumerator MoveAcrossNavMeshLink(){
        OffMeshLinkData data = agent.currentOffMeshLinkData;
        agent.updateRotation = false;
        
        Vector3 startPos = agent.transform.position;
        Vector3 endPos = data.endPos + Vector3.up * agent.baseOffset;
        float duration = 1f;
        float t= 0;
        float tStep = 1f / duration;
        while(t < 1f){
            transform.position = Vector3.Lerp(startPos,endPos,t);
            t += tStep * Time.deltaTime;
            yield return null;
        }
        transform.position = endPos;

        agent.updateRotation = true;

        agent.CompleteOffMeshLink();

        MoveAcrossNavMeshesStarted = false;
    }
}
