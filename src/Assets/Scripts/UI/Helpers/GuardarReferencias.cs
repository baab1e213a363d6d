/*
 * Holds a list of GameObjects, filled in the inspector, for other scripts to reach.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuardarReferencias : MonoBehaviour
{
    public List<GameObject> objetos;
}
