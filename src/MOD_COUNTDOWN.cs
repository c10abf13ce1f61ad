using UnityEngine;
using TMPro;

/// <summary>
/// A countdown in seconds: it runs while countDown is set and stop is not, and shows the whole
/// seconds left on countDownDisplay.
/// </summary>
public class MOD_COUNTDOWN : MonoBehaviour
{
    public bool countDown;
    public bool stop;
    public float timeLeft;
    public TextMeshPro countDownDisplay;

    void Update()
    {
        if (countDown && !stop)
        {
            timeLeft = Mathf.Max(0f, timeLeft - Time.deltaTime);
            countDownDisplay.text = ((int)timeLeft).ToString();
        }
    }

    public void startTimer(float seconds)
    {
        timeLeft = seconds;
        countDown = true;
        stop = false;
    }

    public void resumeTimer()
    {
        stop = false;
    }
}
