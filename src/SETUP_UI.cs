using UnityEngine.UI;
using UnityEngine;
using TMPro;

/// <summary>
/// Places the on-screen texts and logo once at start, in screen pixels from the edges.
/// </summary>
public class SETUP_UI : MonoBehaviour
{
	public TextMeshProUGUI UI_EDIT_MODE_TEXT;
	public TextMeshProUGUI UI_LAST_MESSAGE;
	public TextMeshProUGUI UI_TITLE;

	public TextMeshProUGUI UI_TITLE_BG;
	public TextMeshProUGUI QUICK_HINTS;
	public TextMeshProUGUI CONSOLE_HINTS;
	public TextMeshProUGUI TOOL_UI;

	public RawImage UI_LOGO;

	// Start is called before the first frame update
	void Start()
    {
		// debug mode message

		UI_EDIT_MODE_TEXT.transform.position = new Vector3(Screen.width  - Screen.width + 120, Screen.height - 55, 0 ); // top left

		// notification
		UI_LAST_MESSAGE.transform.position = new Vector3(Screen.width / 2 , (Screen.height / 2) - 380, 0); // center

		// version ( top right )
		UI_TITLE.transform.position = new Vector3( Screen.width - 190, Screen.height - 35, 0 );

		// Offset 2 px left and down from the title so the copy behind it reads as a shadow.
		UI_TITLE_BG.transform.position = new Vector3( Screen.width - 192, Screen.height - 37, 0 );

		// logo
        UI_LOGO.transform.position = new Vector3( Screen.width - 320 , Screen.height - 225, 0); // below version
		// quick hints
		QUICK_HINTS.transform.position = new Vector3( Screen.width - 200, Screen.height - 225, 0 ); // below version
		// console hints
		CONSOLE_HINTS.transform.position = new Vector3( Screen.width - 200, Screen.height - 470, 0 ); // below version
		// tool ui (crafter)
		TOOL_UI.transform.position = new Vector3( Screen.width - Screen.width + 260, Screen.height - 110, 0 ); // ( top left )
		// set logo alpha
		this.UI_LOGO.color = new Color32( 255, 255, 255, 128 );


    } // END OF START


    // Update is called once per frame
    void Update()
    {
        
    }
}
