using UnityEngine;

using Photon.Pun;

public class FUNCTION_CALL_RESETSCORE : MonoBehaviour
{
    public GameObject targetObject;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    
    /// <summary>
    /// Passes the reset to FUNCTION_RESET_SCORE on targetObject, which must carry that component.
    /// </summary>
    public void FunctionToCall()
    {
        targetObject.GetComponent<FUNCTION_RESET_SCORE>().ResetScore();
    }
}
