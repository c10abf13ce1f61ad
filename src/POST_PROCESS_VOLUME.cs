/*
 * Keeps one instance of this object across scene loads: a later copy that finds another instance
 * destroys itself in Awake.
 */
using UnityEngine;

public class POST_PROCESS_VOLUME : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
