using UnityEngine;

/// <summary>
/// Soft reset that moves the character back to a fixed point with the R key.
/// </summary>
public class ERS_SCIFI_DEMO : MonoBehaviour
{
    public GameObject charController;
    public Transform resetDemo;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //soft reset
        if (CORE_CONSOLE.isOn == false)
        {
            //check for reset hotkey
            if (Input.GetKeyDown(KeyCode.R))
            {
                //reset the character controller to the spawn location
                charController.transform.position = resetDemo.position;
            }
        }
    }
}
