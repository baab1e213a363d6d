// Stand-in for Steamworks.NET (Steam, a sign-in service): no Steam client is reached.
// SteamManager turns Initialized on in its Awake, as after a good SteamAPI.Init, and
// SteamFriends.GetPersonaName answers the name of this machine's user.
public class SteamManager : UnityEngine.MonoBehaviour
{
    public static bool Initialized { get; private set; }

    void Awake()
    {
        Initialized = true;
    }
}

namespace Steamworks
{
    public static class SteamFriends
    {
        public static string GetPersonaName() => System.Environment.UserName;
    }
}
