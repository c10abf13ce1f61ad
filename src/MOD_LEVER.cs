using UnityEngine;

/// <summary>
/// A stepped lever; leverSetting stays within 0 to leverIntervals-1, and each step rotates the
/// handle by leverInterval degrees about the X axis.
/// </summary>
public class MOD_LEVER : MonoBehaviour
{
    public GameObject leverHandle;
    public int leverIntervals = 3; // the amount of positions this lever can reside in. default = 3 = UP, MIDDLE, DOWN
    public int leverSetting = 1; // the current interval.   0 = UP, 1 = MIDDLE, 2 = DOWN.
    public float leverInterval = 90f; // the angle of the lever between leverIntervals
    public int maxIntervalUp = 1;
    public int maxIntervalDown = 1;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void PULL_LEVER_UP()
    {
        // At the top position a further pull does nothing, so the rotation stays in step with the
        // setting.
        if (leverSetting > 0)
        {
            leverSetting = leverSetting - 1;
            leverHandle.transform.Rotate(-leverInterval, 0, 0);
        }
    }

    public void PULL_LEVER_DOWN()
    {
        // Example: with 3 intervals the setting stops at 2.
        if (leverSetting < leverIntervals - 1)
        {
            leverSetting = leverSetting + 1;
            leverHandle.transform.Rotate(leverInterval, 0, 0);
        }
    }
}
