// Game server stand-in for Photon: always offline. The local player has a name, every view is
// owned by it, Disconnect does nothing and Destroy removes the object locally.
using UnityEngine;

public class PhotonPlayer
{
    public string name = "";
}

public class PhotonView : MonoBehaviour
{
    public PhotonPlayer owner = PhotonNetwork.player;
}

public static class PhotonNetwork
{
    public static bool connected => false;
    public static PhotonPlayer player { get; private set; } = new PhotonPlayer();

    public static void Disconnect() { }

    public static void Destroy(GameObject target) => Object.Destroy(target);

    internal static void Reset() => player = new PhotonPlayer();
}

namespace ExitGames.Client.Photon
{
    /// <summary>Only named in a using line; it makes the namespace exist.</summary>
    public class PhotonPeer { }
}
