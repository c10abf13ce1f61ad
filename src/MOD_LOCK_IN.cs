/*
 * Watches a trigger for an object whose MOD_SPECIAL_OBJECT prefab name is "power fuse". Its entry
 * locks doorToLock and hides roomDisplayText, and its exit sets stop on countDownToStart while
 * that timer's countDown flag is true.
 */
using TMPro;
using UnityEngine;

public class MOD_LOCK_IN : MonoBehaviour
{
    public GameObject doorToLock;

    public GameObject
        countDownToStart;

    public GameObject displayCountDown;
    public TextMeshPro roomDisplayText;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        // The component test runs first, so colliders without MOD_SPECIAL_OBJECT pass through with
        // no effect.
        if (other.GetComponent<MOD_SPECIAL_OBJECT>() &&
            other.GetComponent<MOD_SPECIAL_OBJECT>().prefab == "power fuse")
        {
            // Each target is optional; a null reference skips just that step.
            if (doorToLock != null)
            {
                doorToLock.GetComponent<MOD_SLIDING_DOOR>().doorsAreLocked = true;
            }

            if (roomDisplayText != null)
            {
                roomDisplayText.gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<MOD_SPECIAL_OBJECT>() &&
            other.GetComponent<MOD_SPECIAL_OBJECT>().prefab == "power fuse")
        {
            // Only a running countdown is stopped; a null or idle timer is left alone.
            if (countDownToStart != null && countDownToStart.GetComponent<MOD_COUNTDOWN>().countDown)
            {
                countDownToStart.GetComponent<MOD_COUNTDOWN>().stop = true;
            }
        }
    }
}
