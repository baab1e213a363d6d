/*
 * On a left click, casts a ray from the main camera through the mouse position and logs the name
 * of the first object hit.
 */
using UnityEngine;

public class DebbugerMouse : MonoBehaviour
{
    void Update()
    {
        RaycastHit rc;

        if (Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out rc))
            {
                Debug.Log(rc.transform.name);
            }
        }
    }
}
