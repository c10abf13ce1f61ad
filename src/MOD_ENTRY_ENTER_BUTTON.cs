/*
 * Checks the typed keypad code against the secret when Enter is clicked, only while the panel's
 * MOD_POWER has power or an override. Each position lights a pair of lamps in the correct or
 * incorrect material and counts matches. When every position matches, the keypad is cleared, the
 * countdown is stopped, the room light turns green and the doors unlock; otherwise the keypad is
 * cleared, the light turns red and the doors lock. Code arrays, materials, keys and sounds come
 * from the panel's MOD_ENTRY_CODE, and room objects are found by name.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MOD_ENTRY_ENTER_BUTTON : MonoBehaviour
{
    /// <summary>
    /// Must carry both MOD_POWER and MOD_ENTRY_CODE; both are fetched from it on every click.
    /// </summary>
    public GameObject codePanel;
    /// <summary>
    /// Lamps come in a and b pairs, one pair per code position from 1 to 6, and both lamps of a
    /// pair always get the same state; pairs past entryCodeLength are left as they are.
    /// </summary>
    public GameObject codeLight1a;
    public GameObject codeLight1b;
    public GameObject codeLight2a;
    public GameObject codeLight2b;
    public GameObject codeLight3a;
    public GameObject codeLight3b;
    public GameObject codeLight4a;
    public GameObject codeLight4b;
    public GameObject codeLight5a;
    public GameObject codeLight5b;
    public GameObject codeLight6a;
    public GameObject codeLight6b;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Runs when this object's collider is clicked.
    /// </summary>
    public void OnMouseDown()
    {
        // Without power and without an override the click does nothing: no lamps, no reset and no
        // sound.
        if (codePanel.GetComponent<MOD_POWER>().hasPower || codePanel.GetComponent<MOD_POWER>().overridePower)
        {
            // Both locals refer to the panel's own arrays, so they hold every digit key press made
            // since the last reset.
            int[] tempEntryCode = codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodes;

            int[] tempEnteredCode = codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode;

            // Read once per click and reused for every lamp pair.
            Material tempIncorrectMAT = codePanel.GetComponent<MOD_ENTRY_CODE>().incorrectCodeMAT;
            Material tempCorrectMAT = codePanel.GetComponent<MOD_ENTRY_CODE>().correctCodeMAT;

            // Counts positions whose typed digit equals the secret; it decides the outcome only
            // after all lamps are set.
            int codeCheck = 0;



            // Each position block runs only when the code is at least that long, so a length of 4
            // sets the first four lamp pairs and skips positions 5 and 6.
            if (codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength >= 1)
            {
                // Positions not pressed since the last reset still hold 0 and are compared as 0.
                if (tempEntryCode[0] == tempEnteredCode[0])
                {
                    codeLight1a.SetActive(true);
                    codeLight1b.SetActive(true);
                    // Assigning sharedMaterial swaps the material asset on the renderer without
                    // making a per-object copy.
                    codeLight1a.GetComponent<Renderer>().sharedMaterial = tempCorrectMAT;
                    codeLight1b.GetComponent<Renderer>().sharedMaterial = tempCorrectMAT;
                    codeCheck = codeCheck + 1;
                }
                else
                {
                    // Lamps are switched on in both branches; only the material shows whether the
                    // digit matched.
                    codeLight1a.SetActive(true);
                    codeLight1b.SetActive(true);
                    codeLight1a.GetComponent<Renderer>().sharedMaterial = tempIncorrectMAT;
                    codeLight1b.GetComponent<Renderer>().sharedMaterial = tempIncorrectMAT;
                }
            }


            // Positions 2 to 6 repeat the same check with their own index and lamp pair, so
            // supporting another position means another block and another pair of lamp fields.
            if (codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength >= 2)
            {
                if (tempEntryCode[1] == tempEnteredCode[1])
                {
                    codeLight2a.SetActive(true);
                    codeLight2b.SetActive(true);
                    codeLight2a.GetComponent<Renderer>().sharedMaterial = tempCorrectMAT;
                    codeLight2b.GetComponent<Renderer>().sharedMaterial = tempCorrectMAT;
                    codeCheck = codeCheck + 1;
                }
                else
                {
                    codeLight2a.SetActive(true);
                    codeLight2b.SetActive(true);
                    codeLight2a.GetComponent<Renderer>().sharedMaterial = tempIncorrectMAT;
                    codeLight2b.GetComponent<Renderer>().sharedMaterial = tempIncorrectMAT;
                }
            }

            // Example: secret [4, 2, 9, 1] and typed [4, 2, 7, 1] give the correct material on
            // pairs 1, 2 and 4, the incorrect one on pair 3, and codeCheck ends at 3.
            if (codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength >= 3)
            {
                if (tempEntryCode[2] == tempEnteredCode[2])
                {
                    codeLight3a.SetActive(true);
                    codeLight3b.SetActive(true);
                    codeLight3a.GetComponent<Renderer>().sharedMaterial = tempCorrectMAT;
                    codeLight3b.GetComponent<Renderer>().sharedMaterial = tempCorrectMAT;
                    codeCheck = codeCheck + 1;
                }
                else
                {
                    codeLight3a.SetActive(true);
                    codeLight3b.SetActive(true);
                    codeLight3a.GetComponent<Renderer>().sharedMaterial = tempIncorrectMAT;
                    codeLight3b.GetComponent<Renderer>().sharedMaterial = tempIncorrectMAT;
                }
            }

            if (codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength >= 4)
            {
                if (tempEntryCode[3] == tempEnteredCode[3])
                {
                    codeLight4a.SetActive(true);
                    codeLight4b.SetActive(true);
                    codeLight4a.GetComponent<Renderer>().sharedMaterial = tempCorrectMAT;
                    codeLight4b.GetComponent<Renderer>().sharedMaterial = tempCorrectMAT;
                    codeCheck = codeCheck + 1;
                }
                else
                {
                    codeLight4a.SetActive(true);
                    codeLight4b.SetActive(true);
                    codeLight4a.GetComponent<Renderer>().sharedMaterial = tempIncorrectMAT;
                    codeLight4b.GetComponent<Renderer>().sharedMaterial = tempIncorrectMAT;
                }
            }

            if (codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength >= 5)
            {
                if (tempEntryCode[4] == tempEnteredCode[4])
                {
                    codeLight5a.SetActive(true);
                    codeLight5b.SetActive(true);
                    codeLight5a.GetComponent<Renderer>().sharedMaterial = tempCorrectMAT;
                    codeLight5b.GetComponent<Renderer>().sharedMaterial = tempCorrectMAT;
                    codeCheck = codeCheck + 1;
                }
                else
                {
                    codeLight5a.SetActive(true);
                    codeLight5b.SetActive(true);
                    codeLight5a.GetComponent<Renderer>().sharedMaterial = tempIncorrectMAT;
                    codeLight5b.GetComponent<Renderer>().sharedMaterial = tempIncorrectMAT;
                }
            }

            // Position 6 is the last one compared.
            if (codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength >= 6)
            {
                if (tempEntryCode[5] == tempEnteredCode[5])
                {
                    codeLight6a.SetActive(true);
                    codeLight6b.SetActive(true);
                    codeLight6a.GetComponent<Renderer>().sharedMaterial = tempCorrectMAT;
                    codeLight6b.GetComponent<Renderer>().sharedMaterial = tempCorrectMAT;
                    codeCheck = codeCheck + 1;
                }
                else
                {
                    codeLight6a.SetActive(true);
                    codeLight6b.SetActive(true);
                    codeLight6a.GetComponent<Renderer>().sharedMaterial = tempIncorrectMAT;
                    codeLight6b.GetComponent<Renderer>().sharedMaterial = tempIncorrectMAT;
                }
            }



            // Success needs a match at every position: with a length of 4, codeCheck must reach 4,
            // and one wrong digit sends control to the reset-and-lock branch.
            if (codeCheck == codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength)
            {
                CORE_DEBUG.DebugFeedback("CORRECT! :)");
                // Clears the typed digits to zeros for the next attempt; the lamps keep showing
                // this attempt's result because nothing here switches them off.
                if (codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength >= 1)
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[0] = 0;
                }

                if (codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength >= 2)
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[1] = 0;
                }

                if (codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength >= 3)
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[2] = 0;
                }

                if (codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength >= 4)
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[3] = 0;
                }

                if (codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength >= 5)
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[4] = 0;
                }

                if (codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength >= 6)
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[5] = 0;
                }

                // The next digit key press writes position 0 again.
                codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = 0;

                // Returns every key, Enter included, to btnNotPressed, clearing the btnRight and
                // btnPressed tints the digit keys set.
                codePanel.GetComponent<MOD_ENTRY_CODE>().button0.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().button1.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().button2.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().button3.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().button4.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().button5.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().button6.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().button7.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().button8.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().button9.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().buttonEnter.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;

                // Plays the success sound from the AudioSource on the panel's sndEntryCorrect
                // object.
                codePanel.GetComponent<MOD_ENTRY_CODE>().sndEntryCorrect.GetComponent<AudioSource>().Play();

                // Looks the timer up by scene name; when no object has that name Find returns null
                // and the timer step is skipped.
                GameObject tempCountDownTimer = GameObject.Find("count down");

                // Sets the stop flag on the timer's MOD_COUNTDOWN; a wrong entry never sets it.
                if (tempCountDownTimer != null)
                {
                    // Assumes count down carries MOD_COUNTDOWN.
                    tempCountDownTimer.GetComponent<MOD_COUNTDOWN>().stop = true;
                }

                // Recolors the countdown text only when the display object exists and has a
                // TextMeshPro component.
                if (GameObject.Find("countDownDisplay") != null &&
                    GameObject.Find("countDownDisplay").GetComponent<TextMeshPro>() != null)
                {
                    TextMeshPro tempText = GameObject.Find("countDownDisplay").GetComponent<TextMeshPro>();

                    if (tempText != null)
                    {
                        // White replaces whatever color the countdown text had.
                        tempText.color = Color.white;
                    }
                }

                // Green marks the solved code; the failure branch sets the same light red.
                if (GameObject.Find("ROOM_LIGHT") != null)
                {
                    Light tempLight = GameObject.Find("ROOM_LIGHT").GetComponent<Light>();
                    if (tempLight != null)
                    {
                        tempLight.color = Color.green;
                    }
                }

                // Both door objects are optional, but each one found must carry MOD_SLIDING_DOOR,
                // whose doorsAreLocked flag is cleared here.
                if (GameObject.Find("ROOM_DOORS") != null)
                {
                    GameObject tempDoors = GameObject.Find("ROOM_DOORS");
                    if (tempDoors != null)
                    {
                        tempDoors.GetComponent<MOD_SLIDING_DOOR>().doorsAreLocked = false;
                    }
                }

                // Second door group, unlocked the same way.
                if (GameObject.Find("ROOM_DOORS_EXTRA") != null)
                {
                    GameObject tempDoors = GameObject.Find("ROOM_DOORS_EXTRA");
                    if (tempDoors != null)
                    {
                        tempDoors.GetComponent<MOD_SLIDING_DOOR>().doorsAreLocked = false;
                    }
                }
            }
            else
            {
                // Failure path resets the keypad exactly as the success path does, then plays the
                // wrong-entry sound and locks the doors; the countdown is left alone.
                CORE_DEBUG.DebugFeedback("INCORRECT! :(");
                if (codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength >= 1)
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[0] = 0;
                }

                if (codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength >= 2)
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[1] = 0;
                }

                if (codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength >= 3)
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[2] = 0;
                }

                if (codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength >= 4)
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[3] = 0;
                }

                if (codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength >= 5)
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[4] = 0;
                }

                if (codePanel.GetComponent<MOD_ENTRY_CODE>().entryCodeLength >= 6)
                {
                    codePanel.GetComponent<MOD_ENTRY_CODE>().enteredCode[5] = 0;
                }

                // The next attempt starts from the first position.
                codePanel.GetComponent<MOD_ENTRY_CODE>().currentCodeNo = 0;

                codePanel.GetComponent<MOD_ENTRY_CODE>().button0.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().button1.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().button2.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().button3.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().button4.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().button5.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().button6.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().button7.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().button8.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().button9.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;
                codePanel.GetComponent<MOD_ENTRY_CODE>().buttonEnter.GetComponent<Renderer>().sharedMaterial =
                    codePanel.GetComponent<MOD_ENTRY_CODE>().btnNotPressed;

                // Plays the failure sound from the AudioSource on the panel's sndEntryWrong
                // object.
                codePanel.GetComponent<MOD_ENTRY_CODE>().sndEntryWrong.GetComponent<AudioSource>().Play();


                // Red shows the failed attempt until another check changes it.
                if (GameObject.Find("ROOM_LIGHT") != null)
                {
                    Light tempLight = GameObject.Find("ROOM_LIGHT").GetComponent<Light>();
                    if (tempLight != null)
                    {
                        tempLight.color = Color.red;
                    }
                }

                // Sets doorsAreLocked back to true, so a correct entry followed by a wrong one
                // locks the doors again.
                if (GameObject.Find("ROOM_DOORS") != null)
                {
                    GameObject tempDoors = GameObject.Find("ROOM_DOORS");
                    if (tempDoors != null)
                    {
                        tempDoors.GetComponent<MOD_SLIDING_DOOR>().doorsAreLocked = true;
                    }
                }

                if (GameObject.Find("ROOM_DOORS_EXTRA") != null)
                {
                    GameObject tempDoors = GameObject.Find("ROOM_DOORS_EXTRA");
                    if (tempDoors != null)
                    {
                        // Second door group, locked the same way.
                        tempDoors.GetComponent<MOD_SLIDING_DOOR>().doorsAreLocked = true;
                    }
                }
            }
        }
    }
}
