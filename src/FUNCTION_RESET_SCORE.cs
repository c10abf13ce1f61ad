using UnityEngine;
using TMPro;

public class FUNCTION_RESET_SCORE : MonoBehaviour
{
    public GameObject functionCaller;

    public TextMeshPro targetText;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Sets the score text to the literal "0". Only the displayed text changes.
    /// </summary>
    public void ResetScore()
    {
        targetText.text = "0";
    }
}
