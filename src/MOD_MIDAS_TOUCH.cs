using UnityEngine;

/// <summary>
/// Paints anything that collides with it using matToPaint.
/// </summary>
public class MOD_MIDAS_TOUCH : MonoBehaviour
{
    public Material matToPaint;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnCollisionEnter(Collision collision)
    {
        // when something enters, we change its material to our new material.
        if (collision.gameObject.GetComponent<Renderer>())
        {
            collision.gameObject.GetComponent<Renderer>().material = matToPaint;
        }
    }
}
