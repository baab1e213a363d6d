/*
 * Spawns a hunter clone at this object's position and steers it each frame, through MovimentoNav,
 * toward the nearest entry in MasterLimpeza.Ratos. When that list is empty, the clone is steered
 * back to this object's position. The clone's mouth sprite opens within 2 units of the target and
 * closes beyond 2 units. Under 1 unit, the target's Destruir.Detonar is called. Destroying this
 * object also destroys the clone.
 */
using UnityEngine;

public class TocaCacador : MonoBehaviour
{
    MasterLimpeza mestre;
    SpriteRenderer boca;
    public Sprite bocaFechada, bocaAberta;
    public GameObject cacador;
    private GameObject caca;
    private GameObject clone;
    private Vector3 localCacador, localCaca;
    private float distancia;
    private bool cacando;

    // Start is called before the first frame update
    void Start()
    {
        mestre = MasterLimpeza.Instancia;
        cacando = false;
        clone = Instantiate(cacador, transform.position, cacador.transform.rotation);
        // The mouth renderer is reached through the clone's first GuardarReferencias entry and
        // then that entry's Complementos clone, so the prefab must carry those components.
        boca = clone.GetComponent<GuardarReferencias>().objetos[0].GetComponent<Complementos>().clone.GetComponent<SpriteRenderer>();

    }
     public Transform Procurar()
     {
        

         if (mestre.Ratos.Count > 0)
         {
             Transform alvo = null;
             float menorDistancia = Mathf.Infinity;
             foreach (var rato in mestre.Ratos)
             {
                 // Update sets localCacador before it calls Procurar, so distances use the clone's
                 // position from the current frame.
                 float distancia = Vector3.Distance(rato.transform.position, localCacador);
                 if (distancia < menorDistancia)
                 {
                     alvo = rato.transform;
                     menorDistancia = distancia;
                 }
             }
            if (alvo != null)
            {
                cacando = true;
            }
            
            clone.GetComponent<MovimentoNav>().DefinindoLocal(alvo);
            return alvo;
         }
         clone.GetComponent<MovimentoNav>().DefinindoLocal(this.transform);
         cacando = false;

         return transform;
     }

    // Update is called once per frame
    void Update()
    {
        localCacador = clone.transform.position;
        if (cacando)
        {
            // Procurar reruns the nearest-target search every frame, so the clone switches targets
            // if another rat becomes closer.
            localCaca = Procurar().position;
            distancia = Vector3.Distance(localCacador, localCaca);
            // At exactly 2 units neither branch runs, and the sprite keeps its previous state.
            if (distancia < 2)
            {
                boca.sprite = bocaAberta;
            }
            else if (distancia > 2)
            {
                boca.sprite = bocaFechada;
            }
            if (distancia < 1)
            {
                boca.sprite = bocaFechada;
                Procurar().gameObject.GetComponent<Destruir>().Detonar();
                cacando = false;
                return;
            }
        }
        else
        {
            boca.sprite = bocaFechada;
            Procurar();
        }
    }

    private void OnDestroy()
    {
        Destroy(clone);
    }
}
