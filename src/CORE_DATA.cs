using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Empty behaviour; attaching it to an object adds no per-frame work or state.
/// </summary>
public class CORE_DATA : MonoBehaviour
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
