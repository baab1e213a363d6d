/*
 * Represents one floor holding its slots; every floor other than 0 switches off its parent object
 * 0.05 s after start, and AjustarNivel raises the camera's level to match the floor.
 */
using UnityEngine;

public class Andar : MonoBehaviour
{
    public int NumAndar;
    public Slot[] slots;
    public LocalConstrucao[] slotsFrente;
    public bool frenteAberta;
    public GameObject frenteAndar;
    private Camera cam;
    void Start()
    {
        Invoke("Desligar", 0.05f);
    }

    public void AjustarNivel()
    {
        cam = Camera.main;
        if (NumAndar != 0)
        {
            // The level passed is one above the floor, e.g. floor 2 sets level 3; floor 0 never
            // changes it.
            cam.GetComponent<Movimentacao>().AlterarNivel(NumAndar + 1);
        }
    }

    private void Desligar()
    {
        // Floor 0 is the only one left visible.
        if (NumAndar != 0)
            {
                this.transform.parent.gameObject.SetActive(false);
            }
    }

}
