// Stand-in for the Steam client and Steamworks.NET, which are not here: Initialized says whether
// the stand-in Steam is running (it is not, until a caller sets it), and achievements are recorded.
using System.Collections.Generic;
public static class SteamManager {
    public static bool Initialized;
}
namespace Steamworks {
    public static class SteamUserStats {
        static HashSet<string> achievements = new HashSet<string>();
        public static bool SetAchievement(string pchName) {
            achievements.Add(pchName);
            return true;
        }
        public static bool GetAchievement(string pchName, out bool pbAchieved) {
            pbAchieved = achievements.Contains(pchName);
            return true;
        }
    }
}
