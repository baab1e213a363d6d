using UnityEngine;

public class OlhosSlimes : MonoBehaviour
{
    //false olhando para a direita, true para a esquerda
    public bool lado;

    void Update()
    {
        GetComponent<SpriteRenderer>().flipX = lado;
    }
}
