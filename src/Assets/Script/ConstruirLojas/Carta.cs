/*
 * Asset created from the Cartas/NovaCarta menu, holding an icon sprite and an integer IDAbre.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Carta", menuName = "Cartas/NovaCarta")]
public class Carta : ScriptableObject
{
    public Sprite Icone;
    public int IDAbre;
}
