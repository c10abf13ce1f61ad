/*
 * Shows a message in the last-message debug text on the CORE_ACCESS relay object.
 */
using UnityEngine;
using TMPro;

public class CORE_DEBUG : MonoBehaviour
{
    public static void DebugFeedback(string message)
    {
        CORE_ACCESS.CORE_RELAY.GetComponent<CORE_ACCESS>().CORE_DEBUG_LAST_MESSAGE.text = message;
    }
}
