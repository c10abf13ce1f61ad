using UnityEngine;

/// <summary>
/// A clickable area that moves the linked lever down one step.
/// </summary>
public class MOD_LEVER_PULL_DOWN : MonoBehaviour
{
    public GameObject linkedLever;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnMouseDown()
    {
        linkedLever.GetComponent<MOD_LEVER>().PULL_LEVER_DOWN();
    }
}
