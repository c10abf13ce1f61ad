using UnityEngine;
using Photon.Pun;

namespace Com.Selvilin.EscapeRoomSimulator
{
    /// <summary>
    /// Connects to the multiplayer service for the suite.
    /// </summary>
    public class ENTER_SUITE : MonoBehaviour
    {
        public static void Connect()
        {
            if (!PhotonNetwork.IsConnected)
            {
                PhotonNetwork.ConnectUsingSettings();
            }
        }
    }
}
