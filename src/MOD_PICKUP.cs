using UnityEngine;

/// <summary>
/// Holds only the closeEnough flag; Start and Update do nothing.
/// </summary>
public class MOD_PICKUP : MonoBehaviour
{
    public bool closeEnough;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
