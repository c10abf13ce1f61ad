/*
 * Toggles a switch: each FUNCTION_FLICK_SWITCH call flips bool_switchedOn, moves the switch, and
 * shows or hides property_attachedTo, logging a message when none is set.
 */
using UnityEngine;

public class MOD_SWITCH : MonoBehaviour
{
    private void Start()
    {
        origPosition = gameObject.transform.position;
    }
    private void Update()
    {
    }
    public void FUNCTION_FLICK_SWITCH()
    {
        if (bool_switchedOn)
        {
            bool_switchedOn = false;
            gameObject.transform.position = origPosition;
            if (property_attachedTo != null)
            {
                property_attachedTo.gameObject.SetActive(false);
            }
            else
            {
                Debug.Log("NO OBJECT ASSIGNED TO SWITCH!");
            }
        }
        else
        {
            bool_switchedOn = true;
            // Turning on shifts the switch along world X by minus moveAmount from where it stands,
            // e.g. x 2 to 1.85 with 0.15; turning off snaps it back to the origPosition taken at
            // Start. Since bool_switchedOn starts true, the first flick turns it off.
            gameObject.transform.position = new Vector3(gameObject.transform.position.x - moveAmount, gameObject.transform.position.y, gameObject.transform.position.z);
            if (property_attachedTo != null)
            {
                property_attachedTo.gameObject.SetActive(true);
            }
            else
            {
                Debug.Log("NO OBJECT ASSIGNED TO SWITCH!");
            }
        }
    }
    public bool bool_switchedOn = true;
    public string interaction_Type = "interaction_lmb";
    public GameObject property_attachedTo;
    public float moveAmount = 0.15f;
    public Vector3 origPosition;
}
