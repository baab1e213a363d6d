/*
 * Plays clips through the SonsGerais singleton: clipeEnable on enable, clipeDisable on disable,
 * clipeIndependente through Tocar, and a random pick from randoms through Randoms. A missing clip
 * or an empty array plays nothing. When the object has a Button, Tocar is hooked to its click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class TocarSonsGerais : MonoBehaviour
{
    public AudioClip clipeEnable;
    public AudioClip clipeDisable;
    public AudioClip clipeIndependente;
    public AudioClip[] randoms;
    UnityEvent evento;

    void Start()
    {
        if(GetComponent<Button>() != null)
        {
            // Removing before adding keeps Tocar registered only once on the button.
            GetComponent<Button>().onClick.RemoveListener(Tocar);
            GetComponent<Button>().onClick.AddListener(Tocar);
        }
    }

    void OnEnable()
    {
        if (clipeEnable != null)
        {
            SonsGerais.Instance.Tocar(clipeEnable);
        }
    }

    void OnDisable()
    {
        if (clipeDisable != null)
        {
            SonsGerais.Instance.Tocar(clipeDisable);
        }
    }

    public void Tocar()
    {
        if (clipeIndependente != null)
        {
            // SonsGerais.Tocar sets only the volume, so the pitch is reset here in case other code
            // changed it on that shared source.
            SonsGerais.Instance.gameObject.GetComponent<AudioSource>().pitch = 1;
            SonsGerais.Instance.Tocar(clipeIndependente);
        }
    }

    public void Randoms()
    {
        if(randoms.Length > 0)
        {
            // The integer Random.Range excludes its max, so every clip in randoms can be picked.
            SonsGerais.Instance.Tocar(randoms[Random.Range(0, randoms.Length)]);
        }
    }
}
