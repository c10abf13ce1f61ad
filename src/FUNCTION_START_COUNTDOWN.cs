using UnityEngine;

public class FUNCTION_START_COUNTDOWN : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Starts a 120-second countdown on the MOD_COUNTDOWN attached to this same object.
    /// </summary>
    public void startCountDown()
    {
        gameObject.GetComponent<MOD_COUNTDOWN>().startTimer(120f);
    }
}
