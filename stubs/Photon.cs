// Stand-in for the Photon multiplayer service. There is no server: connecting marks this client
// connected and says so. The other namespaces are only imported by the game, so each holds one
// empty type.
using UnityEngine;

namespace Photon.Pun
{
    public static class PhotonNetwork
    {
        public static bool IsConnected { get; internal set; }

        public static bool ConnectUsingSettings()
        {
            IsConnected = true;
            Debug.Log("PhotonNetwork: connected (stand-in, no server)");
            return true;
        }

        internal static void Reset() { IsConnected = false; }
    }
}

namespace Photon.Pun.UtilityScripts
{
    public class PunTeams { }
}

namespace Photon.Realtime
{
    public class Player { }
}

namespace ExitGames.Client.Photon
{
    public class Hashtable { }
}

namespace Uween
{
    public class Tween { }
}
