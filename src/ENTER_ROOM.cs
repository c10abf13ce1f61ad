using UnityEngine;

/// <summary>
/// Snaps the sim camera to this room's position when anything enters the trigger.
/// </summary>
public class ENTER_ROOM : MonoBehaviour
{
	public GameObject SIMCAM;

	// Start is called before the first frame update
	void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

	// move the sim camera into this room
	void OnTriggerEnter(Collider other)
	{
		// Any collider triggers this, not just the player, and SIMCAM must be assigned or this
		// throws.
		SIMCAM.transform.position = this.gameObject.transform.position;
	}
}
