/*
 * Lets the player type a code on a keypad panel with the number keys 0 to 9 while standing inside
 * this object's trigger. Each pressed digit is written into the panel MOD_ENTRY_CODE's enteredCode
 * array at the current position, and a button sound plays. The position then advances, wrapping to
 * 0 after the last slot. Keys are read only while a collider is counted inside the trigger and the
 * panel's MOD_POWER reports power. The position lives on the panel as currentCodeNo and is
 * mirrored here in codePos, so anything else that moves it stays in step with the keys.
 */
using UnityEngine;

public class EXIT_CODE_KEYS : MonoBehaviour
{
    void Start()
    {
        // entryCodeLen is read only once, so the wrap point used in Update keeps this value even
        // if the panel's length changes later; codePanel must already carry MOD_ENTRY_CODE when
        // Start runs.
        entryCodeLen = codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength;
        codePos = codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo;

        codeEntry = codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodes;
        codeCheck = codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode;
    }

    // Update is called once per frame
    void Update()
    {
        // Clicks and the enter key move the panel's currentCodeNo too, so codePos follows it.
        codePos = codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo;

        // Keys only reach the panel whose trigger the player stands in.
        if (isCloseEnough == false)
        {
            return;
        }

        // Every key check sits behind this power test, so presses made without power are neither
        // stored nor sounded.
        if (codePanel.GetComponent<MOD_POWER>().hasPower)
        {
            // Every digit block below follows the same steps: store the digit at codePos, then
            // either wrap to 0 or add 1 to both currentCodeNo and codePos, then play the panel's
            // button sound. With entryCodeLen 4, four presses fill indexes 0, 1, 2 and 3, the
            // fourth sets the position back to 0, and a fifth press overwrites index 0.
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                // The last index stores the digit and then resets the position to 0.
                if (codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo == (entryCodeLen - 1))
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 1;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = 0;
                    codePos = 0;
                }
                else
                {
                    // Panel and local positions advance together, so a later block in the same
                    // frame writes to the next slot: pressing 1 and 2 in one frame at position 0
                    // stores 1 at index 0 and 2 at index 1.
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 1;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo + 1;
                    codePos = codePos + 1;
                }
                // The sound plays after either branch, once for each key press.
                codePanel.GetComponent<MOD_ENTRY_CODE>().sndButtonPressed.GetComponent<AudioSource>().Play();
            }

            if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                if (codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo == (entryCodeLen - 1))
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 2;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = 0;
                    codePos = 0;
                }
                else
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 2;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo + 1;
                    codePos = codePos + 1;
                }
                codePanel.GetComponent<MOD_ENTRY_CODE>().sndButtonPressed.GetComponent<AudioSource>().Play();
            }

            if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                if (codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo == (entryCodeLen - 1))
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 3;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = 0;
                    codePos = 0;
                }
                else
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 3;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo + 1;
                    codePos = codePos + 1;
                }
                codePanel.GetComponent<MOD_ENTRY_CODE>().sndButtonPressed.GetComponent<AudioSource>().Play();
            }

            if (Input.GetKeyDown(KeyCode.Alpha4))
            {
                if (codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo == (entryCodeLen - 1))
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 4;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = 0;
                    codePos = 0;
                }
                else
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 4;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo + 1;
                    codePos = codePos + 1;
                }
                codePanel.GetComponent<MOD_ENTRY_CODE>().sndButtonPressed.GetComponent<AudioSource>().Play();
            }

            if (Input.GetKeyDown(KeyCode.Alpha5))
            {
                if (codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo == (entryCodeLen - 1))
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 5;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = 0;
                    codePos = 0;
                }
                else
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 5;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo + 1;
                    codePos = codePos + 1;
                }
                codePanel.GetComponent<MOD_ENTRY_CODE>().sndButtonPressed.GetComponent<AudioSource>().Play();
            }

            if (Input.GetKeyDown(KeyCode.Alpha6))
            {
                if (codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo == (entryCodeLen - 1))
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 6;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = 0;
                    codePos = 0;
                }
                else
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 6;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo + 1;
                    codePos = codePos + 1;
                }
                codePanel.GetComponent<MOD_ENTRY_CODE>().sndButtonPressed.GetComponent<AudioSource>().Play();
            }

            if (Input.GetKeyDown(KeyCode.Alpha7))
            {
                if (codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo == (entryCodeLen - 1))
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 7;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = 0;
                    codePos = 0;
                }
                else
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 7;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo + 1;
                    codePos = codePos + 1;
                }
                codePanel.GetComponent<MOD_ENTRY_CODE>().sndButtonPressed.GetComponent<AudioSource>().Play();
            }

            if (Input.GetKeyDown(KeyCode.Alpha8))
            {
                if (codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo == (entryCodeLen - 1))
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 8;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = 0;
                    codePos = 0;
                }
                else
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 8;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo + 1;
                    codePos = codePos + 1;
                }
                codePanel.GetComponent<MOD_ENTRY_CODE>().sndButtonPressed.GetComponent<AudioSource>().Play();
            }

            if (Input.GetKeyDown(KeyCode.Alpha9))
            {
                if (codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo == (entryCodeLen - 1))
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 9;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = 0;
                    codePos = 0;
                }
                else
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 9;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo + 1;
                    codePos = codePos + 1;
                }
                codePanel.GetComponent<MOD_ENTRY_CODE>().sndButtonPressed.GetComponent<AudioSource>().Play();
            }

            // Zero is checked last, so when several keys go down in one frame their digits are
            // stored in the order 1 to 9 and then 0, not in the order they were pressed.
            if (Input.GetKeyDown(KeyCode.Alpha0))
            {
                if (codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo == (entryCodeLen - 1))
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 0;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = 0;
                    codePos = 0;
                }
                else
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[codePos] = 0;
                    codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo + 1;
                    codePos = codePos + 1;
                }
                codePanel.GetComponent<MOD_ENTRY_CODE>().sndButtonPressed.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            // This runs on every frame that the player is in range and the panel has no power, not
            // only when a key is pressed.
            CORE_DEBUG.DebugFeedback("NO POWER!");
        }
    }

    /// <summary>
    /// Any collider entering sets isCloseEnough, without checking what it is; it clears once none
    /// is left inside.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        collidersInside++;
        isCloseEnough = true;
    }

    /// <summary>
    /// Each exit undoes one enter; with two colliders inside, the first to leave drops the count to
    /// 1 and isCloseEnough stays true.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        collidersInside--;
        isCloseEnough = collidersInside > 0;
    }

    /// <summary>
    /// Counts colliders of any kind now inside the trigger, so one leaving does not end input while
    /// another remains.
    /// </summary>
    int collidersInside;

    /// <summary>
    /// The keypad object; MOD_ENTRY_CODE and MOD_POWER are looked up on it at each use rather than
    /// kept in fields.
    /// </summary>
    public GameObject codePanel;
    /// <summary>
    /// Set by the trigger callbacks here; Update returns early while it is false.
    /// </summary>
    public bool isCloseEnough = false;
    public GameObject button0, button1, button2, button3, button4, button5, button6, button7, button8, button9, buttonEnter;
    /// <summary>
    /// codePos is the index written into the panel's enteredCode; it is copied from currentCodeNo
    /// at the start of each Update, before any key is handled.
    /// </summary>
    public int entryCodeLen, codePos;
    public int[] codeEntry;
    public int[] codeCheck;
}
