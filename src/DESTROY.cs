using UnityEngine;
using TMPro;


public class DESTROY : MonoBehaviour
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
    /// Public so UI events or animation events can remove the owning object.
    /// </summary>
    public void DestroyGameObject()
    {
        Destroy(this.gameObject);
    }
}
