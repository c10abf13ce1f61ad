using UnityEngine;

using Photon.Pun;

public class FUNCTION_CALL_COUNTDOWN : MonoBehaviour
{
    public GameObject countdownTimer;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void Do()
    {

    }

    void Stop()
    {

    }

    /// <summary>
    /// Shows the countdown object. It resumes the timer if it is already counting down, otherwise
    /// it starts a new 120-second timer.
    /// </summary>
    public void FunctionToCall()
    {
        if (countdownTimer == null)
        {
            // With no assigned timer, it looks up the scene object named "count down" by name. The
            // result is cached for later calls. Find sees active objects only, so an inactive timer
            // has to be assigned.
            countdownTimer = GameObject.Find("count down");
        }

        if (countdownTimer != null)
        {
            countdownTimer.SetActive(true);

            if (countdownTimer.GetComponent<MOD_COUNTDOWN>().countDown == true)
            {//run mode
                countdownTimer.GetComponent<MOD_COUNTDOWN>().resumeTimer();
            }
            else
            {//edit mode
                countdownTimer.GetComponent<MOD_COUNTDOWN>().startTimer(120f);
            }
        }
    }
}
