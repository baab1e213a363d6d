/*
 * Plasma bubble that may hide itself at start after a die roll, and pops into several plasma
 * objects when clicked or touched by an EstouradorPlasma.
 */
using UnityEngine;

public class EstourarPlasma : MonoBehaviour
{
    [Tooltip("Quantidade maxima de drop para a raca")]
    public int quantidade;
    [Tooltip("Chances em 10 de sair com plasma")]
    public int chances;
    /// <summary>
    /// Shared by all bubbles: each hidden bubble raises it by one and each shown bubble resets it,
    /// so misses in a row make the next bubble likelier to appear.
    /// </summary>
    private static int aumentarChances;
    private int dado;
    public GameObject plasma;
    private int minimo;

    private AudioSource source;

    void Start()
    {
        if(transform.root.GetComponent<AudioSource>() != null)
        {
            source = transform.root.GetComponent<AudioSource>();
        }

        // The int range gives 1–9; with chances 5 and no misses, rolls 6–9 hide the bubble; after
        // two misses only 8 or 9 do.
        dado = Random.Range(1, 10);

        if (dado - aumentarChances > chances)
        {
            gameObject.SetActive(false);
            aumentarChances += 1;
        }
        else
        {
            aumentarChances = 0;
        }
    }

    private void OnMouseDown()
    {
        EstourarBolha();
    }

    public void EstourarBolha()
    {
        // E.g. quantidade 6 gives minimo 3 and Random.Range(3, 7), so 3–6 drops; quantidade 12
        // gives 7–12. A negative roll spawns nothing.
        if (quantidade < 10)
        {
            minimo = quantidade - 3;
        }
        else
        {
            minimo = quantidade - 5;
        }
        dado = Random.Range(minimo, quantidade + 1);
        for (int i = 0; i < dado; i++)
        {
            Instantiate(plasma, transform.position, plasma.transform.rotation);
        }
        gameObject.SetActive(false);
    }
}
