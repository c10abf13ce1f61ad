/*
 * Switches a machine's linked objects, audio source, Turn_Move component and material between
 * powered and unpowered states. Start, and Update while findPowerSource is set, look up the scene
 * object named ROOM_POWER and keep it as masterPowerSource. POWER_UP grants power when this object
 * is connected itself or when the MOD_POWER on that master is connected; POWER_DOWN switches
 * everything off with no check. Other components read hasPower, and MOD_ROOM_POWER sets
 * connectedToPowerSource when a fuse of the right level touches its socket.
 */
using UnityEngine;

public class MOD_POWER : MonoBehaviour
{
    /// <summary>
    /// While a lookup keeps failing, findPowerSource stays true and GameObject.Find runs every
    /// frame. UPDATE_POWER_SOURCE keeps an already held master instead of searching again, unless
    /// that master was destroyed, which Unity compares equal to null.
    /// </summary>
    public bool findPowerSource = true;
    public bool foundPowerSource;

    public GameObject objectLight;
    public AudioSource objectAudio;
    /// <summary>
    /// Only its GameObject matters: both power methods fetch a Turn_Move from it and toggle that,
    /// whatever component is assigned here.
    /// </summary>
    public Component objectComponent;
    public GameObject objectA;
    public GameObject objectB;
    public GameObject objectC;
    public GameObject objectD;
    public GameObject objectE;

    public Material powerOnMaterial;
    public Material powerOffMaterial;

    /// <summary>
    /// MOD_ROOM_POWER compares a fuse's powerLevel against its required level, and it copies its
    /// own object's value as that requirement.
    /// </summary>
    public int powerLevel;
    public bool hasPower;

    public bool connectedToPowerSource;

    public GameObject masterPowerSource;

    public bool overridePower;

    void Start()
    {
        //Find machine...
        if (GameObject.Find("ROOM_POWER"))
        {
            //Store machine...
            this.masterPowerSource = GameObject.Find("ROOM_POWER");
            //Machine found!
            foundPowerSource = true;
            findPowerSource = false;
        }
        else
        {
            foundPowerSource = false;
            findPowerSource = true;
        }
    }
    void Update()
    {
        // The lookup here runs while findPowerSource is set, until ROOM_POWER is found.
        if (this.findPowerSource == true)
        {
            if (this.masterPowerSource == null)
            {
                if (GameObject.Find("ROOM_POWER"))
                {
                    this.masterPowerSource = GameObject.Find("ROOM_POWER");
                    //Machine found!
                    foundPowerSource = true;
                    findPowerSource = false;
                }
                else
                {
                    foundPowerSource = false;
                    findPowerSource = true;
                }
            }
            else
            {
                foundPowerSource = true;
                findPowerSource = false;
            }
        }
    }

    public void UPDATE_POWER_SOURCE()
    {
        findPowerSource = true;
    }

    public void POWER_UP()
    {
        bool powerGranted = false;
        if (this.masterPowerSource != null)
        {
            // For example, a machine whose own connectedToPowerSource is false still powers up
            // when ROOM_POWER carries a MOD_POWER whose connectedToPowerSource is true.
            if ((this.masterPowerSource.GetComponent<MOD_POWER>()) && (this.masterPowerSource.GetComponent<MOD_POWER>().connectedToPowerSource == true))
            {
                powerGranted = true;
            }

        }
        // When neither condition holds, nothing changes, so an already powered machine stays
        // powered and no objects are switched.
        if ((this.connectedToPowerSource == true) || (powerGranted == true))
        {
            hasPower = true;
            Debug.Log(this.gameObject.name + " powered up!");

            if (this.objectA != null)
            {
                this.objectA.SetActive(true);
            }
            if (this.objectB != null)
            {
                this.objectB.SetActive(true);
            }
            if (this.objectC != null)
            {
                this.objectC.SetActive(true);
            }
            if (this.objectD != null)
            {
                this.objectD.SetActive(true);
            }
            if (this.objectE != null)
            {
                this.objectE.SetActive(true);
            }
            if (this.objectLight != null)
            {
                this.objectLight.SetActive(true);
            }

            if (this.objectAudio != null)
            {
                this.objectAudio.enabled = true;
            }
            if (this.objectComponent != null)
            {
                this.objectComponent.GetComponent<Turn_Move>().enabled = true;
            }
            if (this.powerOnMaterial != null)
            {
                // Assigning sharedMaterial swaps the material reference without creating a
                // per-renderer copy, and it requires a Renderer on this object.
                this.gameObject.GetComponent<Renderer>().sharedMaterial = this.powerOnMaterial;
            }
        }
    }
    public void POWER_DOWN()
    {
        // Unlike POWER_UP it checks no source, and it deactivates each linked object even if
        // POWER_UP never activated it.
        Debug.Log(this.gameObject.name + " powered down!");
        hasPower = false;

        if (this.objectA != null)
        {
            this.objectA.SetActive(false);
        }
        if (this.objectB != null)
        {
            this.objectB.SetActive(false);
        }
        if (this.objectC != null)
        {
            this.objectC.SetActive(false);
        }
        if (this.objectD != null)
        {
            this.objectD.SetActive(false);
        }
        if (this.objectE != null)
        {
            this.objectE.SetActive(false);
        }
        if (this.objectLight != null)
        {
            this.objectLight.SetActive(false);
        }

        if (this.objectAudio != null)
        {
            this.objectAudio.enabled = false;
        }
        if (this.objectComponent != null)
        {
            this.objectComponent.GetComponent<Turn_Move>().enabled = false;
        }

        if (this.powerOffMaterial != null)
        {
            this.gameObject.GetComponent<Renderer>().sharedMaterial = this.powerOffMaterial;
        }
    }
}
