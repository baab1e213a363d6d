/*
 * Moves a cleaner on the NavMesh and keeps its visuals in step with the agent's velocity each
 * frame: facing, eye direction and walk or idle animation. While oculpado is set, efeitoSugar
 * shows near the target until the LocalSujeira there drops below 15, which clears the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class MovimentoLimpador : MonoBehaviour
{
    public Sprite icone;
    [HideInInspector]
    public NavMeshAgent agent;
    Transform destino;
    GameObject personagemBase;
    Animator anima;
    public OlhosSlimes[] olhos;

    public bool oculpado;
    public LocalSujeira local;

    public GameObject efeitoSugar;
    private void Awake()
    {
        agent = GetComponent<NavMeshAgent>();
    }
    private void Start()
    {
        personagemBase = transform.GetChild(0).gameObject;
        anima = personagemBase.GetComponent<Animator>();
    }

    public void DefinindoLocal(Transform local)
    {
        if (local == null)
        {
            // A null target sends the cleaner to the portal exit.
            local = Portal.Instancia.saida.transform;
        }

        destino = local;
        agent.SetDestination(destino.position);
    }
    private void Update()
    {

        // Speeds between -0.8 and 0.8 on x keep the last facing, so slight drift does not flip the
        // sprite.
        if (agent.velocity.x > 0.8f)
        {
            personagemBase.transform.localScale = new Vector3(1, transform.localScale.y, transform.localScale.z);

            olhos[0].lado = false;
            olhos[1].lado = false;


        }

        else if (agent.velocity.x < -0.8f)
        {

            personagemBase.transform.localScale = new Vector3(-1, transform.localScale.y, transform.localScale.z);

            olhos[0].lado = true;
            olhos[1].lado = true;
        }

        // A walk mostly along z still plays walking, since both axes must be slow for idle.
        if (agent.velocity.x < 0.8f && agent.velocity.x > -0.8f && agent.velocity.z < 0.8f && agent.velocity.z > -0.8f)
            anima.Play("iddle");

        else
        {

            anima.Play("walking");
        }


        if (oculpado)
        {

            if (agent.remainingDistance < 2)
            {
                // With no local set, the effect stays on whenever the agent is within 2 units.
                if (local != null)
                {
                    if (local.quantidadeSujeira < 15)
                    {
                        oculpado = false;
                        // The early return leaves the effect as it is this frame; the next frame's
                        // else branch turns it off.
                        return;
                    }

                }



                efeitoSugar.SetActive(true);
            }

            else
                efeitoSugar.SetActive(false);
        }
        else efeitoSugar.SetActive(false);
    }
    IEnumerator MoveAcrossNavMeshLink()
    {
        OffMeshLinkData data = agent.currentOffMeshLinkData;
        agent.updateRotation = false;

        Vector3 startPos = agent.transform.position;
        Vector3 endPos = data.endPos + (Vector3.up * agent.baseOffset);
        float duration = 1;
        float t = 0.0f;
        // With duration 1, t reaches 1 after about a second; the final assignment snaps to the
        // exact end point.
        float tStep = (1.0f / duration);
        while (t < 1.0f)
        {
            transform.position = Vector3.Lerp(startPos, endPos, t);
            t += tStep * Time.deltaTime;
            yield return null;
        }
        transform.position = endPos;
        agent.updateRotation = true;
        agent.CompleteOffMeshLink();
    }
}
