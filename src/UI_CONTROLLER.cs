/*
 * Keeps one persistent UI object across scene loads and exposes its crosshair and message text
 * through static fields, which ShowMessage needs Start to have filled.
 */
using UnityEngine;

using TMPro;
using UnityEngine.UI;

public class UI_CONTROLLER : MonoBehaviour
{
    public Image crosshair;
    public static Image crosshair_RELAY;

    public TextMeshProUGUI messageInfo;
    public static TextMeshProUGUI messageInfo_RELAY;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);

        // The count includes this instance, so a second copy destroys itself.
        if (FindObjectsOfType(this.GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        messageInfo_RELAY = messageInfo;
        crosshair_RELAY = crosshair;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void ShowMessage(string message)
    {
        messageInfo_RELAY.text = message;
    }
    
}
