using UnityEngine;

/// <summary>
/// Holds a target object and a script and function name as plain strings.
/// </summary>
public class FUNCTION_CALL : MonoBehaviour
{
    
    public GameObject targetObject;
    public string targetScript;
    public string functionToCall;

    
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CallFunction()
    {
    }
}
