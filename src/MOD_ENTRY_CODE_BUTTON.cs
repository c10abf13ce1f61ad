/*
 * Handles a click on one keypad digit. It parses buttonCode as the digit, tints the key by whether
 * that digit matches the secret at the current position, and stores it in the panel's enteredCode.
 * It then logs the entered digits, advances the position and plays the press sound, with all state
 * kept on the MOD_ENTRY_CODE component of codePanel.
 */
using UnityEngine;

public class MOD_ENTRY_CODE_BUTTON : MonoBehaviour
{
    public GameObject codePanel;
    /// <summary>
    /// Parsed with Convert.ToInt32 on every click, so it must hold an integer such as "7".
    /// </summary>
    public string buttonCode;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnMouseDown()
    {
        int entryCodeLength = codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength;
        int currentCodeNo = codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo;
        int[] tempEntryCode = codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodes;

        // Compares with the secret digit at the position being filled, so a correct key shows
        // btnRight even before Enter is pressed.
        if (System.Convert.ToInt32(buttonCode) == tempEntryCode[currentCodeNo])
        {
            gameObject.GetComponent<Renderer>().sharedMaterial = codePanel.GetComponent<MOD_ENTRY_CODE>().btnRight;
        }
        else
        {
            gameObject.GetComponent<Renderer>().sharedMaterial = codePanel.GetComponent<MOD_ENTRY_CODE>().btnPressed;
        }

        codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[currentCodeNo] = System.Convert.ToInt32(buttonCode);


        string correctCheck = "";
        if (entryCodeLength >= 1)
        {
            correctCheck = correctCheck + "[" + codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[0] + "] ";
        }

        if (entryCodeLength >= 2)
        {
            correctCheck = correctCheck + "[" + codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[1] + "] ";
        }

        if (entryCodeLength >= 3)
        {
            correctCheck = correctCheck + "[" + codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[2] + "] ";
        }

        if (entryCodeLength >= 4)
        {
            correctCheck = correctCheck + "[" + codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[3] + "] ";
        }

        if (entryCodeLength >= 5)
        {
            correctCheck = correctCheck + "[" + codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[4] + "] ";
        }

        if (entryCodeLength >= 6)
        {
            correctCheck = correctCheck + "[" + codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[5] + "]";
        }

        CORE_DEBUG.DebugFeedback(correctCheck);

        // Wraps the position: with a length of 4, presses fill positions 0, 1, 2 and 3, and a
        // fifth press writes over position 0.
        if (codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo == entryCodeLength - 1)
        {
            codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = 0;
        }
        else
        {
            codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo =
                codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo + 1;
        }

        codePanel.GetComponent<MOD_ENTRY_CODE>().sndButtonPressed.GetComponent<AudioSource>().Play();
    }
}
