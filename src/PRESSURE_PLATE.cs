using UnityEngine;

/// <summary>
/// Trigger plate that calls openObject or closeObject on linkedTo when an OBJECTS-tagged collider
/// enters or leaves.
/// </summary>
public class PRESSURE_PLATE : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "OBJECTS")
        {
            objectsOnPlate++;
        }
        // underPressure blocks a second object from retriggering, so only the first entry and the
        // exit of the last object take effect.
        if (underPressure == false && other.tag == "OBJECTS")
        {
            Debug.Log("PRESSURE PLATE ACTIVATED");
            if (linkedTo != null)
            {
                Debug.Log(" ~ CAN YOU FEEL THE PRESSURE!");

                // MOVE THE PLATE DOWN A FEW AS IF IT HAS COME UNDER PRESSURE
                gameObject.transform.localScale = new Vector3(
                    gameObject.transform.localScale.x,
                    0.01f,
                    gameObject.transform.localScale.z
                );

                underPressure = true;
                pressureIsOn();
            }
            else
            {
                Debug.Log(" ~ PRESSURE PLATE IS NOT LINKED TO ANYTHING!");
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "OBJECTS")
        {
            objectsOnPlate--;
        }
        // The plate is released once no OBJECTS collider rests on it.
        if (underPressure && other.tag == "OBJECTS" && objectsOnPlate == 0)
        {
            Debug.Log("PRESSURE PLATE DE-ACTIVATED");
            if (linkedTo != null)
            {
                Debug.Log(" ~ THAT'S A WEIGHT LIFTED!");
                // MOVE THE PLATE BACK UP AS THE PRESSURE IS RELEASED
                gameObject.transform.localScale = new Vector3(
                    gameObject.transform.localScale.x,
                    0.07f,
                    gameObject.transform.localScale.z
                );

                underPressure = false;
                pressureIsOff();
            }
            else
            {
                Debug.Log(" ~ PRESSURE PLATE IS NOT LINKED TO ANYTHING!");
            }
        }
    }

    /// <summary>
    /// linkedTo must carry OPEN_CLOSE_OBJECT; action strings other than OPEN or CLOSE do nothing.
    /// </summary>
    private void pressureIsOn()
    {
        if (pressureActionON == "OPEN")
        {
            linkedTo.GetComponent<OPEN_CLOSE_OBJECT>().openObject();
        }

        if (pressureActionON == "CLOSE")
        {
            linkedTo.GetComponent<OPEN_CLOSE_OBJECT>().closeObject();
        }
    }

    private void pressureIsOff()
    {
        if (pressureActionOFF == "CLOSE")
        {
            linkedTo.GetComponent<OPEN_CLOSE_OBJECT>().closeObject();
        }

        if (pressureActionOFF == "OPEN")
        {
            linkedTo.GetComponent<OPEN_CLOSE_OBJECT>().openObject();
        }
    }

    public GameObject linkedTo;
    public string pressureActionON = "OPEN";
    public string pressureActionOFF = "CLOSE";
    public bool underPressure = false;
    private int objectsOnPlate;
}
