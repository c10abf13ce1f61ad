using UnityEngine;
using TMPro;


/// <summary>
/// Empty behaviour; it currently only tags objects.
/// </summary>
public class PROPERTY_COLOR : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
