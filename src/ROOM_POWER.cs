using UnityEngine;

/// <summary>
/// Switches a room's light, audio, every "POWER" tagged object and the countdown on or off
/// together.
/// </summary>
public class ROOM_POWER : MonoBehaviour
{
	public GameObject[] powerObjects;
	/// <summary>
	/// Static, so it is shared by every room and refilled from a full tag search on each power
	/// change.
	/// </summary>
	public static GameObject[] powerObjects_RELAY;
	public AudioSource roomAudio;
	public bool powerConnected;
	public bool powerOn;
	public GameObject roomLight;
	public bool powerActive = true;

	// Start is called before the first frame update
	void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

	public void POWER_ON()
	{
		// When powerActive is false, POWER_ON does nothing, while POWER_OFF still runs.
		if (powerActive)
		{
			powerOn = true;
			roomLight.SetActive(true);

			// power up every powered object
			powerObjects_RELAY = GameObject.FindGameObjectsWithTag("POWER");
			GameObject countdownObject;
			foreach (GameObject powerObject in powerObjects_RELAY)
			{
				if (powerObject != null && powerObject.GetComponent<MOD_POWER>())
				{
					powerObject.GetComponent<MOD_POWER>().POWER_UP();
				}
			}

			if (roomAudio != null)
			{
				roomAudio.enabled = true;
			}

			// start or resume the countdown
			countdownObject = GameObject.Find("count down");
			if (countdownObject != null)
			{
				// The first power-on starts a 70 second timer and marks it running; later
				// power-ons only resume it.
				if (!countdownObject.GetComponent<MOD_COUNTDOWN>().countDown)
				{
					countdownObject.GetComponent<MOD_COUNTDOWN>().startTimer(70f);
					countdownObject.GetComponent<MOD_COUNTDOWN>().countDown = true;
				}
				else
				{
					countdownObject.GetComponent<MOD_COUNTDOWN>().resumeTimer();
				}
			}
		}
	} // END OF POWER ON

	public void POWER_OFF()
	{
		powerOn = false;
		roomLight.SetActive(false);

		// power down every powered object
		powerObjects_RELAY = GameObject.FindGameObjectsWithTag("POWER");
		GameObject countdownObject;
		foreach (GameObject powerObject in powerObjects_RELAY)
		{
			if (powerObject != null && powerObject.GetComponent<MOD_POWER>())
			{
				powerObject.GetComponent<MOD_POWER>().POWER_DOWN();
			}
		}

		if (roomAudio != null)
		{
			roomAudio.enabled = false;
		}

		// stop the countdown
		countdownObject = GameObject.Find("count down");
		if (countdownObject != null)
		{
			// Power-off only raises the stop flag; the timer keeps its remaining time for a later
			// resume.
			countdownObject.GetComponent<MOD_COUNTDOWN>().stop = true;
		}
	} // END OF POWER OFF
}
