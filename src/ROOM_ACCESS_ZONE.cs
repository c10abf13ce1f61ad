using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Loads the named scene when an object tagged "Player" enters this trigger.
/// </summary>
public class ROOM_ACCESS_ZONE : MonoBehaviour
{
	public string leadsTo = "";


	// Start is called before the first frame update
	void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }



	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			// An empty name means the zone does nothing, so unlinked zones can sit in a scene
			// safely.
			if(leadsTo != ""){
				SceneManager.LoadScene(leadsTo);
			}
		}
	}
}
