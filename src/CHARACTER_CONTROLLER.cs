using UnityEngine;

/// <summary>
/// Walks the player while the console is closed and sim mode is off.
/// </summary>
public class CHARACTER_CONTROLLER : MonoBehaviour
{
    public static GameObject playerRef;

    public GameObject playerHand;
    public static GameObject playerHand_RELAY;

    public float walkSpeed = 3f;

    void Start()
    {
        playerRef = gameObject;
        playerHand_RELAY = playerHand;
    }

    void Update()
    {
        if (!CORE_CONSOLE.isOn && !SIM_CONTROLLER.SIM_MODE_ON_RELAY)
        {
            transform.Translate(Input.GetAxis("Horizontal") * walkSpeed * Time.deltaTime, 0f, Input.GetAxis("Vertical") * walkSpeed * Time.deltaTime);
        }
    }
}
