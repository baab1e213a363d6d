/*
 * Turns this object about Z each frame so that its X axis points toward the mouse, comparing the
 * screen mouse position with its own position.
 */
using UnityEngine;

public class OlharPMouse : MonoBehaviour
{
    void Update()
    {
        Vector3 direction = Input.mousePosition - transform.position;

       float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
    transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
    }
}
