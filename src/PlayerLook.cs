/*
 * Mouse look: vertical movement pitches this transform and horizontal movement yaws playerBody.
 * Each frame the cursor is locked and hidden unless the pause menu or finish screen is active.
 */
using UnityEngine;

public class PlayerLook : MonoBehaviour
{
    public GameObject pauseMenu;
    public GameObject finishScreen;

    public float mouseSensitivity;

    float xAxisClamp;

    public Transform playerBody;
    
    private void Awake()
    {
        xAxisClamp = 0.0f;
    }

    private void Update()
    {
        CameraRotation();
        if (!pauseMenu.activeSelf && !finishScreen.activeSelf)
        {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
        else if (pauseMenu.activeSelf || finishScreen)
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }
    }

    private void CameraRotation()
    {
        // The mouse axes already give this frame's movement, so mouseSensitivity is in degrees per
        // axis unit; timeScale keeps the view still while time is frozen.
        float mouseX = Input.GetAxisRaw("Mouse X") * mouseSensitivity * Time.timeScale;
        float mouseY = Input.GetAxisRaw("Mouse Y") * mouseSensitivity * Time.timeScale;

        // xAxisClamp holds total pitch, from 55 degrees down to 90 up. Past a limit, the angle is
        // snapped and mouseY is zeroed so Rotate adds nothing. For example, at 85 with mouseY 10
        // the total of 95 becomes 90, and euler x is set to 270, looking straight up.
        xAxisClamp += mouseY;

        if (xAxisClamp > 90.0f)
        {
            xAxisClamp = 90.0f;
            mouseY = 0.0f;
            ClampXAxisRotationToValue(270.0f);
        }
        else if (xAxisClamp < -55.0f)
        {
            xAxisClamp = -55.0f;
            mouseY = 0.0f;
            ClampXAxisRotationToValue(55.0f);
        }

        transform.Rotate(Vector3.left * mouseY);
        playerBody.Rotate(Vector3.up * mouseX);
    }
    private void ClampXAxisRotationToValue(float value)
    {
        Vector3 eulerRotation = transform.eulerAngles;
        eulerRotation.x = value;
        transform.eulerAngles = eulerRotation;
    }
}
