using UnityEngine;

public class SIM_CAM_CONTROLLER : MonoBehaviour
{
    /// <summary>
    /// Single persistent instance across scene loads; later copies remove themselves.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);

        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(this.gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
