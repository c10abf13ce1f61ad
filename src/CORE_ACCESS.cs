using UnityEngine;
using TMPro;

/// <summary>
/// The console's own references, published as statics in Awake so that other scripts' Start can
/// use them.
/// </summary>
public class CORE_ACCESS : MonoBehaviour
{
    public static GameObject CORE_RELAY;

    public GameObject SIM_CONTROLLER;
    public static GameObject SIM_CONTROLLER_RELAY;

    public GameObject SIM_CAM_CONTROLLER;
    public static GameObject SIM_CAM_CONTROLLER_RELAY;

    public GameObject CONSOLE_PANEL;
    public TextMeshProUGUI CONSOLE_MARKER;
    public TextMeshProUGUI CONSOLE_ENTRY;
    public TextMeshProUGUI CORE_DEBUG_LAST_MESSAGE;

    void Awake()
    {
        CORE_RELAY = gameObject;
        SIM_CONTROLLER_RELAY = SIM_CONTROLLER;
        SIM_CAM_CONTROLLER_RELAY = SIM_CAM_CONTROLLER;
    }
}
