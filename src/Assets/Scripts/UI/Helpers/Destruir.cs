/*
 * Detonar destroys this whole GameObject, so events or other scripts can trigger it.
 */
using UnityEngine;

public class Destruir : MonoBehaviour
{
    public void Detonar()
    {
        Destroy(this.gameObject);
    }
}
