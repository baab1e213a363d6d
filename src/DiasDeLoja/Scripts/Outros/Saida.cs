/*
 * Trigger that destroys any object tagged Personagem that enters it, after spawning efeitoSaida at
 * its position.
 */
using UnityEngine;

public class Saida : MonoBehaviour
{
    
    public GameObject efeitoSaida;
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Personagem"){
            Instantiate(efeitoSaida,other.transform.position,efeitoSaida.transform.rotation);
            Destroy(other.gameObject);
        }
        
    }


}
