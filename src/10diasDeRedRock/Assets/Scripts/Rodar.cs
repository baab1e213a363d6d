/*
 * Rotates this object by velocidadeRotacao degrees every frame, not scaled by frame time.
 */
using UnityEngine;

public class Rodar : MonoBehaviour
{
    public Vector3 velocidadeRotacao;


    private void Update()
    {
        transform.Rotate(velocidadeRotacao);
    }

    

}
