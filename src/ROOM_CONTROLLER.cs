/*
 * Keeps one room controller across scene loads, starts the ambient audio on rC only in the
 * ERS_SCIFI_ROOM scene, and publishes the inspector object counters through static relays.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class ROOM_CONTROLLER : MonoBehaviour
{
    public GameObject rC;
    public AudioSource ambientNoise;

    public int coreObjectCounter;
    public static int coreObjectCounter_RELAY;

    public int objectCounter;
    public static int objectCounter_RELAY;

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);

        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(this.gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        if (SceneManager.GetActiveScene().name == "ERS_SCIFI_ROOM")
        {
            rC.GetComponent<AudioSource>().Play();
        }
        // Relays are only assigned in Start, after every Awake in the scene has run.
        objectCounter_RELAY = objectCounter;
        coreObjectCounter_RELAY = coreObjectCounter;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
