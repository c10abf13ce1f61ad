using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;



/// <summary>
/// Copies the inspector setting into a static in Start for readers without a reference.
/// </summary>
public class MODULE_GAME : MonoBehaviour
{
    public bool staticCamsOn;
    public static bool staticCamsOn_RELAY;


    // Start is called before the first frame update
    void Start()
    {
        staticCamsOn_RELAY = staticCamsOn;
    }



    // Update is called once per frame
    void Update()
    {
        
    }
}
