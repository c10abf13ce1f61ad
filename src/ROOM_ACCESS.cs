using UnityEngine;

/// <summary>
/// Publishes the inspector references as statics, which stay null until Start has run.
/// </summary>
public class ROOM_ACCESS : MonoBehaviour
{
    public GameObject ENTRY_CODE;
    public static GameObject ENTRY_CODE_RELAY;

    public Light ROOM_LIGHT;
    public static Light ROOM_LIGHT_RELAY;

    public GameObject ROOM_POWER;
    public static GameObject ROOM_POWER_RELAY;

    // Start is called before the first frame update
    void Start()
    {
        // Readers using these statics in their own Start may see null, depending on script order.
        ENTRY_CODE_RELAY = ENTRY_CODE;
        ROOM_LIGHT_RELAY = ROOM_LIGHT;
        ROOM_POWER_RELAY = ROOM_POWER;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
