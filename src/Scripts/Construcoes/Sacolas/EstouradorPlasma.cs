/*
 * Pops any bubble tagged "LuzPlasma" that enters this trigger by calling its EstourarBolha.
 */
using UnityEngine;

public class EstouradorPlasma : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "LuzPlasma")
        {
            other.GetComponent<EstourarPlasma>().EstourarBolha();
        }
    }

}
