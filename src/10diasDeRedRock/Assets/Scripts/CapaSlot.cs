using UnityEngine;

public class CapaSlot : MonoBehaviour
{
    public GameObject encapando;
    SpriteRenderer sr;
    public bool ativo;

    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // The sprite shows only while encapando is inactive, and this is checked every frame.
        if (encapando.activeSelf)
        {
            sr.enabled = false;
        }
        else
        {
            sr.enabled = true;
        }
    }
}
