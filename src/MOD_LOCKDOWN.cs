/*
 * Recolors a light to targetColor when an object tagged OBJECTS or Player enters this trigger;
 * with findLight set, Start replaces targetLight with the scene's ROOM_LIGHT.
 */
using UnityEngine;

public class MOD_LOCKDOWN : MonoBehaviour
{
    public bool findLight;
    public Light targetLight;
    public Color32 targetColor;

    // Use this for initialization
    void Start()
    {
        if (findLight)
        {
            targetLight = GameObject.Find("ROOM_LIGHT").GetComponent<Light>();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "OBJECTS" || collision.gameObject.tag == "Player")
        {
            targetLight.color = targetColor;
        }
    }
}
