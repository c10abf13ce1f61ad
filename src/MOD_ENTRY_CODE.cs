/*
 * Holds the shared state of a digit keypad: a random secret code, the digits typed so far, the
 * next position to fill, and the materials, keys and sounds that the digit-key and Enter scripts
 * read from it. Start, and GENERATE_EXIT_CODE when called, size both arrays to entryCodeLength,
 * fill the secret with random digits and log it. Digit keys write into enteredCode at
 * currentCodeNo, and the Enter key compares the two arrays.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MOD_ENTRY_CODE : MonoBehaviour
{
    public bool requiresPower;
    /// <summary>
    /// Sets the size of both arrays; the logging and the Enter check handle at most the first six
    /// positions.
    /// </summary>
    public int entryCodeLength = 4;
    public int[] entryCodes;
    /// <summary>
    /// Digits typed so far, one per position; the Enter key resets them to zeros after each check.
    /// </summary>
    public int[] enteredCode;
    /// <summary>
    /// Index in enteredCode that the next digit key writes to, wrapping back to 0 after the last
    /// position.
    /// </summary>
    public int currentCodeNo;

    public Material neutralCodeMAT;
    public Material incorrectCodeMAT;
    public Material correctCodeMAT;

    public GameObject button0;
    public GameObject button1;
    public GameObject button2;
    public GameObject button3;
    public GameObject button4;
    public GameObject button5;
    public GameObject button6;
    public GameObject button7;
    public GameObject button8;
    public GameObject button9;

    public GameObject buttonEnter;

    public Material btnRight;
    public Material btnPressed;
    public Material btnNotPressed;

    public GameObject sndButtonPressed;
    public GameObject sndEntryWrong;
    public GameObject sndEntryCorrect;

    // Use this for initialization
    void Start()
    {
        entryCodes = new int[entryCodeLength];
        enteredCode = new int[entryCodeLength];

        for (int i = 0; i < entryCodeLength; i++)
        {
            // The int overload of Random.Range excludes the upper bound, so each digit is 0 to 9.
            entryCodes[i] = Random.Range(0, 10);
        }

        // Builds a log line such as "[3] [0] [7] [1] " for a length of 4, one bracketed digit per
        // position up to six.
        string correctCheck = "";
        if (entryCodeLength >= 1)
        {
            correctCheck = correctCheck + "[" + entryCodes[0] + "] ";
        }

        if (entryCodeLength >= 2)
        {
            correctCheck = correctCheck + "[" + entryCodes[1] + "] ";
        }

        if (entryCodeLength >= 3)
        {
            correctCheck = correctCheck + "[" + entryCodes[2] + "] ";
        }

        if (entryCodeLength >= 4)
        {
            correctCheck = correctCheck + "[" + entryCodes[3] + "] ";
        }

        if (entryCodeLength >= 5)
        {
            correctCheck = correctCheck + "[" + entryCodes[4] + "] ";
        }

        if (entryCodeLength >= 6)
        {
            correctCheck = correctCheck + "[" + entryCodes[5] + "] ";
        }

        Debug.Log(correctCheck);
    }

    // Update is called once per frame
    void Update()
    {
    }


    public void GENERATE_EXIT_CODE()
    {
        // New arrays drop any digits already typed, but currentCodeNo keeps its value.
        entryCodes = new int[entryCodeLength];
        enteredCode = new int[entryCodeLength];

        for (int i = 0; i < entryCodeLength; i++)
        {
            // The upper bound is excluded, so each digit made here is 0 to 8.
            entryCodes[i] = Random.Range(0, 9);
        }

        string correctCheck = "";
        if (entryCodeLength >= 1)
        {
            correctCheck = correctCheck + "[" + entryCodes[0] + "] ";
        }

        if (entryCodeLength >= 2)
        {
            correctCheck = correctCheck + "[" + entryCodes[1] + "] ";
        }

        if (entryCodeLength >= 3)
        {
            correctCheck = correctCheck + "[" + entryCodes[2] + "] ";
        }

        if (entryCodeLength >= 4)
        {
            correctCheck = correctCheck + "[" + entryCodes[3] + "] ";
        }

        if (entryCodeLength >= 5)
        {
            correctCheck = correctCheck + "[" + entryCodes[4] + "] ";
        }

        if (entryCodeLength >= 6)
        {
            correctCheck = correctCheck + "[" + entryCodes[5] + "] ";
        }

        Debug.Log(correctCheck);
    }
}
