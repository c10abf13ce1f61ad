using UnityEngine;
using TMPro;

public class ESCAPE_EM : MonoBehaviour
{
    public TextMeshProUGUI messageInfo;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        //check for the player, otherwise dont load
        if (other.tag == "MainCamera")
        {
            //set the banner text
            messageInfo.text = "CONGRATULATIONS, YOU ESCAPED!";
        }
    }
}
