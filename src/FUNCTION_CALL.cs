using UnityEngine;

/// <summary>
/// Calls the public method functionToCall of the component named targetScript on targetObject.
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
        Component target = targetObject.GetComponent(targetScript);
        target.GetType().GetMethod(functionToCall).Invoke(target, null);
    }
}
