using UnityEngine;
using Photon.Pun;

public class STATIC_CAM_CONTROLLER : MonoBehaviour
{
    public Camera northCam;
    public static Camera northCam_RELAY;

    public Camera eastCam;
    public static Camera eastCam_RELAY;

    public Camera southCam;
    public static Camera southCam_RELAY;

    public Camera westCam;
    public static Camera westCam_RELAY;

    public static string activeStaticCam = "N";

    void Awake()
    {
        DontDestroyOnLoad(gameObject);

        if (FindObjectsOfType(this.GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        northCam_RELAY = northCam;
        eastCam_RELAY = eastCam;
        southCam_RELAY = southCam;
        westCam_RELAY = westCam;
    }

    // Update is called once per frame
    void Update()
    {
        if (MODULE_GAME.staticCamsOn_RELAY == true)
        {//changeView

            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                activeStaticCam = "N";

                
                CAMERA_CONTROLLER.playerCam_RELAY.gameObject.SetActive(false);
                northCam_RELAY.gameObject.SetActive(true);
            }
            
            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                activeStaticCam = "S";

                CAMERA_CONTROLLER.playerCam_RELAY.gameObject.SetActive(false);
                southCam_RELAY.gameObject.SetActive(true);
            }
            
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            { 
                if(activeStaticCam == "N")
                {
                    activeStaticCam = "W";

                    northCam_RELAY.gameObject.SetActive(false);
                    westCam_RELAY.gameObject.SetActive(true);
                }
                else if (activeStaticCam == "E")
                {
                    activeStaticCam = "N";
                    
                    eastCam_RELAY.gameObject.SetActive(false);
                    northCam_RELAY.gameObject.SetActive(true);
                }
                else if (activeStaticCam == "S")
                {
                    activeStaticCam = "E";
                    
                    southCam_RELAY.gameObject.SetActive(false);
                    eastCam_RELAY.gameObject.SetActive(true);
                }
                else if (activeStaticCam == "W")
                {
                    activeStaticCam = "S";
                    
                    westCam_RELAY.gameObject.SetActive(false);
                    southCam_RELAY.gameObject.SetActive(true);
                }
            }
            
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                if (activeStaticCam == "N")
                {
                    activeStaticCam = "E";

                    northCam_RELAY.gameObject.SetActive(false);
                    eastCam_RELAY.gameObject.SetActive(true);
                }
                else if (activeStaticCam == "E")
                {
                    activeStaticCam = "S";

                    eastCam_RELAY.gameObject.SetActive(false);
                    southCam_RELAY.gameObject.SetActive(true);
                }
                else if (activeStaticCam == "S")
                {
                    activeStaticCam = "W";

                    southCam_RELAY.gameObject.SetActive(false);
                    westCam_RELAY.gameObject.SetActive(true);
                }
                else if (activeStaticCam == "W")
                {
                    activeStaticCam = "N";

                    westCam_RELAY.gameObject.SetActive(false);
                    northCam_RELAY.gameObject.SetActive(true);
                }
            }
        }
        
    }

}
