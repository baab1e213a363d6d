using UnityEngine;

public class Preferencias : MonoBehaviour
{
    public static Preferencias Instancia;

    //0 portugues, 1 ingles: indice de todos os textos
    public int escolha;

    private void Awake()
    {
        Instancia = this;
    }
}
