using TMPro;
using UnityEngine;

/// <summary>
/// Shows a message in the shared MESSAGE_INFO text while the cursor is over this object.
/// </summary>
public class MOD_HOVER_MESSAGE : MonoBehaviour
{
    public string hoverMessage;
    public TextMeshProUGUI messageInfo;

    // Use this for initialization
    void Start()
    {
        // Throws in Start if no MESSAGE_INFO object exists.
        messageInfo = GameObject.Find("MESSAGE_INFO").GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnMouseOver()
    {
        messageInfo.text = hoverMessage;
    }

    public void OnMouseExit()
    {
        // Clears the text on exit, even if another object set it.
        messageInfo.text = "";
    }
}
