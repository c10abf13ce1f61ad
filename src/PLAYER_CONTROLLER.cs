/*
 * Loads the player's money and rank from PlayerPrefs on start, or seeds PlayerPrefs with the
 * inspector defaults on first run, and copies each result into a static relay for other scripts.
 */
using UnityEngine;

public class PLAYER_CONTROLLER : MonoBehaviour
{

    public float PLAYER_MONEY = 1000;
    public static float PLAYER_MONEY_RELAY;

    public string PLAYER_RANK = "Engineer";
    public static string PLAYER_RANK_RELAY;

    // Start is called before the first frame update
    void Start()
    {
        // Only when the key is missing is the default (1000) written; a saved value overrides the
        // inspector field.
        if (!PlayerPrefs.HasKey("PLAYER_MONEY"))
        {
            PLAYER_MONEY_RELAY = PLAYER_MONEY;
            PlayerPrefs.SetFloat("PLAYER_MONEY", PLAYER_MONEY_RELAY);
        }
        else
        {
            PLAYER_MONEY = PlayerPrefs.GetFloat("PLAYER_MONEY");
            PLAYER_MONEY_RELAY = PLAYER_MONEY;
        }

        if (!PlayerPrefs.HasKey("PLAYER_RANK"))
        {
            PLAYER_RANK_RELAY = PLAYER_RANK;
            PlayerPrefs.SetString("PLAYER_RANK", PLAYER_RANK_RELAY);
        }
        else
        {
            PLAYER_RANK = PlayerPrefs.GetString("PLAYER_RANK");
            PLAYER_RANK_RELAY = PLAYER_RANK;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
