using UnityEngine;

public class EXIT_GAME_PORTAL : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Any collision quits, whatever object touches the portal.
    /// </summary>
    public void OnCollisionEnter(Collision collision)
    {
        // Quit does nothing inside the editor, so this only ends a built player.
        Application.Quit();
    }
}
