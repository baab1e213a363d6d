using UnityEngine;

public class IATrabalhador : MonoBehaviour
{

    //Animator
    private Animator anim;

    //Quando selecionado como true sera um quiosque de caixa
    public bool caixa;

    void Start()
    {
        // The Animator sits on the first child, not on this object.
        anim = transform.GetChild(0).GetComponent<Animator>();
    }
}
