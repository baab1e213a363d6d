/*
 * Trigger zone that multiplies the speed of any collider tagged "Personagem" through its
 * MovimentoNav turbo while it is inside, and switches the turbo off when it leaves.
 */
using UnityEngine;

public class MultiVelocidade : MonoBehaviour
{
    public float multiplicarPor;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Personagem")
        {
            other.GetComponent<MovimentoNav>().Turbo(multiplicarPor);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.tag == "Personagem")
        {
            other.GetComponent<MovimentoNav>().DesativarTurbo();
        }
    }
    
}
