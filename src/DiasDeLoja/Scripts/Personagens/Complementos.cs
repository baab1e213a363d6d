using UnityEngine;

public class Complementos : MonoBehaviour
{
    //false olhando para a direita, true para a esquerda
    public bool lado;
    //Objeto com o sprite do complemento (boca, chapeu...)
    public GameObject clone;

    void Update()
    {
        clone.GetComponent<SpriteRenderer>().flipX = lado;
    }
}
