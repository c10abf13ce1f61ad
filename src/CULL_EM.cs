using UnityEngine;
using TMPro;


public class CULL_EM : MonoBehaviour
{
    private void Awake()
    {
        // The copy made first survives; any later copy loaded with a scene destroys itself.
        DontDestroyOnLoad(this.gameObject);

        if(FindObjectsOfType(this.GetType()).Length > 1)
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

    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.GetComponent<Renderer>())
        {
            // .material makes a per-object copy, so only this object turns red before it is
            // destroyed.
            other.gameObject.GetComponent<Renderer>().material.color = new Color32(255, 0, 0, 255);
        }
        // Every object entering the trigger is destroyed, with or without a renderer.
        Destroy(other.gameObject);
    }

}
