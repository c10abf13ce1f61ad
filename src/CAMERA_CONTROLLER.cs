using UnityEngine;

/// <summary>
/// Mouse look for the player camera while mouseLook_ON is set.
/// </summary>
public class CAMERA_CONTROLLER : MonoBehaviour
{
    public Camera playerCam;
    public static Camera playerCam_RELAY;

    public static bool mouseLook_ON;

    public float lookSpeed = 2f;

    private float yaw;
    private float pitch;

    void Start()
    {
        playerCam_RELAY = playerCam;
        yaw = transform.localEulerAngles.y;
    }

    void Update()
    {
        if (mouseLook_ON)
        {
            yaw += Input.GetAxis("Mouse X") * lookSpeed;
            pitch -= Input.GetAxis("Mouse Y") * lookSpeed;
            transform.localRotation = Quaternion.Euler(pitch, yaw, 0f);
        }
    }
}
