using UnityEngine;

/// <summary>
/// Holds one selected object reference set elsewhere; this component has no behaviour of its own.
/// </summary>
public class SELECT_OBJECTS : MonoBehaviour
{
	public GameObject selectedObject;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
