/*
 * Loads a new scene when something collides with this door, choosing it by the leadsTo string set
 * on the component. SuiteSP, Suite, GreenRoom and PHOTON map to fixed scenes, and Suite and PHOTON
 * also call ENTER_SUITE.Connect right after the load request. QUIT loads nothing, and any other
 * value is passed straight to LoadScene as a scene name.
 */
using UnityEngine;
using Com.Selvilin.EscapeRoomSimulator;

public class ENTER_DOOR : MonoBehaviour
{
    public GameObject SUITE_ACCESS;
    public string leadsTo;

    // Start is called before the first frame update
    void Start ()
    {

    }

    // Update is called once per frame
    void Update ()
    {

    }

    public void OnCollisionEnter(Collision collision)
    {
        bool immediate = false;

        Debug.Log ("Touched door: " + gameObject.name);
        if (leadsTo == "SuiteSP")
        {
            immediate = true;
            Debug.Log ("Launching suite..");
            UnityEngine.SceneManagement.SceneManager.LoadScene ("Suite", UnityEngine.SceneManagement.LoadSceneMode.Single);
        }

        if (leadsTo == "Suite")
        {
            immediate = true;
            Debug.Log ("Launching suite..");
            UnityEngine.SceneManagement.SceneManager.LoadScene ("Suite");
            ENTER_SUITE.Connect();
        }

        if (leadsTo == "GreenRoom")
        {
            immediate = true;
            UnityEngine.SceneManagement.SceneManager.LoadScene ("GreenRoom");
            Debug.Log ("Entering Green Room..");
        }

        if (leadsTo == "PHOTON")
        {
            immediate = true;
            Debug.Log ("Launching suite..");
            UnityEngine.SceneManagement.SceneManager.LoadScene ("Suite");
            ENTER_SUITE.Connect();
        }

        if (leadsTo == "QUIT")
        {
            immediate = true;
        }

        // immediate is true when a named case above has already handled the collision, so only
        // unmatched leadsTo values reach this generic load.
        if (!immediate)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(leadsTo);
        }
    }
}
