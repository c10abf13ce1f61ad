/*
 * Acts as a fuse socket for the scene object named ROOM. When a fuse touches it, the fuse's level
 * is compared with powerLevelRequired. On an exact match, the fuse's MOD_POWER and ROOM's
 * ROOM_POWER are marked connected, ROOM gets POWER_ON if powerActive is set, and the fuse takes
 * the socket's rotation. A matching fuse leaving reverses the connection, with POWER_OFF called
 * under the same condition.
 */
using UnityEngine;

public class MOD_ROOM_POWER : MonoBehaviour
{

    /// <summary>
    /// While true, Update calls Start again each frame, repeating both the ROOM lookup and the read
    /// of the required level.
    /// </summary>
    public bool findRoomToPower=true;
    public bool foundRoomToPower;    
    public GameObject roomToPower;

    public int powerLevelRequired;

    void Start()
    {
        //Find machine...
        if (GameObject.Find("ROOM"))
        {
            //Store machine...
            this.roomToPower = GameObject.Find("ROOM");

            if (this.gameObject.GetComponent<MOD_POWER>())
            {
                this.powerLevelRequired = this.gameObject.GetComponent<MOD_POWER>().powerLevel;
            }
            else
            {
                // So a socket without MOD_POWER accepts only a fuse whose powerLevel is exactly 5.
                this.powerLevelRequired = 5;
            }

            //Machine found!
            foundRoomToPower = true;
            findRoomToPower = false;
        }
        else
        {
            foundRoomToPower = false;
            findRoomToPower = true;
        }
    }
    void Update()
    {
        // Looks for ROOM again while it has not been found, or after UPDATE_ROOM_POWER.
        if (this.findRoomToPower == true)
        {
            Start();
        }
    }

    /// <summary>
    /// Because the retry goes through Start, this also re-reads powerLevelRequired from MOD_POWER
    /// on the next frame.
    /// </summary>
    public void UPDATE_ROOM_POWER()
    {
        findRoomToPower = true;
    }

    public void OnCollisionEnter(Collision other)
    {
        // This object must carry MOD_SPECIAL_OBJECT, since its objectID is read first without a
        // check. The other object needs MOD_SPECIAL_OBJECT with objectID "power" and a MOD_POWER.
        if ((this.gameObject.GetComponent<MOD_SPECIAL_OBJECT>().objectID == "power") && (other.gameObject.GetComponent<MOD_SPECIAL_OBJECT>()) && (other.gameObject.GetComponent<MOD_SPECIAL_OBJECT>().objectID == "power") && (other.gameObject.GetComponent<MOD_POWER>()))
        {
            if (other.gameObject.GetComponent<MOD_POWER>().powerLevel == this.powerLevelRequired)
            {
                other.gameObject.GetComponent<MOD_POWER>().connectedToPowerSource = true;

                this.roomToPower.GetComponent<ROOM_POWER>().powerConnected = true;

                if (this.roomToPower.GetComponent<ROOM_POWER>().powerActive == true)
                {
                    this.roomToPower.GetComponent<ROOM_POWER>().POWER_ON();
                    CORE_DEBUG.DebugFeedback("POWER STATUS: ON");
                }

                other.gameObject.transform.rotation = this.gameObject.transform.rotation;
            }
            else
            {
                // With 3 required, a fuse at 2 or at 4 only gets a failure message, and nothing is
                // marked connected.
                if (other.gameObject.GetComponent<MOD_POWER>().powerLevel < this.powerLevelRequired)
                {
                    CORE_DEBUG.DebugFeedback("POWER FAILURE: FUSE POWER LEVEL IS TOO LOW!");
                }
                if (other.gameObject.GetComponent<MOD_POWER>().powerLevel > this.powerLevelRequired)
                {
                    CORE_DEBUG.DebugFeedback("POWER FAILURE: FUSE POWER LEVEL IS TOO HIGH!");
                }

            }
        }
    }

    /// <summary>
    /// Only a fuse of the required level that leaves clears the room's connection.
    /// </summary>
    public void OnCollisionExit(Collision other)
    {
        if ((this.gameObject.GetComponent<MOD_SPECIAL_OBJECT>().objectID == "power") && (other.gameObject.GetComponent<MOD_SPECIAL_OBJECT>()) && (other.gameObject.GetComponent<MOD_SPECIAL_OBJECT>().objectID == "power") && (other.gameObject.GetComponent<MOD_POWER>()) && (other.gameObject.GetComponent<MOD_POWER>().powerLevel == this.powerLevelRequired))
        {
            other.gameObject.GetComponent<MOD_POWER>().connectedToPowerSource = false;

            this.roomToPower.GetComponent<ROOM_POWER>().powerConnected = false;

            // powerConnected is cleared whether or not power is active, but POWER_OFF is called
            // only while it is.
            if (this.roomToPower.GetComponent<ROOM_POWER>().powerActive == true)
            {
                this.roomToPower.GetComponent<ROOM_POWER>().POWER_OFF();
            }
        }
    }


}
