/*
 * Shows the application's version string in this object's Text once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersaoJogo : MonoBehaviour
{
    Text texto;

    void Start()
    {
        texto = GetComponent<Text>();
        texto.text = Application.version;
    }
}
