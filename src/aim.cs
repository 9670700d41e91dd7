/*
 * Rotates this object about z each frame so its right axis points from the target's screen
 * position toward the mouse, skipping while paused.
 */
using UnityEngine;

public class aim : MonoBehaviour
{
    private Vector3 mouse_pos;
    public Transform target;
    private Vector3 object_pos;
    private float angle;
   
    // Update is called once per frame
    void Update()
    {
        if (PauseMenu.GameIsPaused)
        {
            return;
        }

        mouse_pos = Input.mousePosition;
        mouse_pos.z = -20f;
        object_pos = Camera.main.WorldToScreenPoint(target.position);
        mouse_pos.x = mouse_pos.x - object_pos.x;
        mouse_pos.y = mouse_pos.y - object_pos.y;
        // With the mouse straight above the target, dx is 0 and dy is positive, so Atan2 gives 90
        // degrees.
        angle = Mathf.Atan2(mouse_pos.y, mouse_pos.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0, 0, angle);
    }
}
