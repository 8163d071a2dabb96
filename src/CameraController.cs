/*
 * Turns mouse movement into a first-person view: each frame's delta is scaled, eased and added to
 * running yaw and pitch angles. Pitch tilts this camera about its local x axis, held within plus
 * or minus 90 degrees, and yaw turns the parent object.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public float sensitivity = 5f;
    public float smoothing = 2f;

    Vector2 mouseLook;
    private Vector2 smoothV;

    GameObject player;

    private void Awake()
    {
        player = transform.parent.gameObject;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }

    private void Update()
    {
        Vector2 mouseChange = new Vector2(Input.GetAxisRaw("Mouse X"), Input.GetAxisRaw("Mouse Y"));
        mouseChange.x *= sensitivity * smoothing;
        mouseChange.y *= sensitivity * smoothing;

        // With smoothing 2, smoothV moves half way toward the scaled delta each frame. The delta
        // was already multiplied by smoothing, so a steady input settles at sensitivity times the
        // raw axis value.
        smoothV.x = Mathf.Lerp(smoothV.x, mouseChange.x, 1 / smoothing);
        smoothV.y = Mathf.Lerp(smoothV.y, mouseChange.y, 1 / smoothing);

        mouseLook += smoothV;

        mouseLook.y = Mathf.Clamp(mouseLook.y, -90f, 90f);

        transform.localRotation = Quaternion.AngleAxis(-mouseLook.y, Vector3.right);
        player.transform.rotation = Quaternion.AngleAxis(mouseLook.x, player.transform.up);
    }

    private void FixedUpdate()
    {
        if (UnityEngine.Input.GetKeyDown("escape"))
        {
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }
    }
}
