/*
 * Adds one to a number shown as text each time another collider enters this trigger, updating the
 * UI text, the 3D text, or both.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MOD_INCREMENT : MonoBehaviour
{
    public int number;
    public TextMeshPro displayText3D;
    public TextMeshProUGUI displayTextUI;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnTriggerEnter(Collider other)
    {
        if (displayTextUI != null)
        {
            // Reads the value back from the text, so it must hold an integer such as "5"; each
            // display counts on from its own value.
            number = System.Convert.ToInt32(displayTextUI.text);

            number++;

            displayTextUI.text = System.Convert.ToString(number);
        }

        if (displayText3D != null)
        {
            number = System.Convert.ToInt32(displayText3D.text);

            number++;

            displayText3D.text = System.Convert.ToString(number);
        }
    }
}
