// Stand-in for the game service's sign-in and leaderboards: signing in succeeds at once, and a player's
// rank on a leaderboard is what the host part set for it (0 when none).
using System.Collections.Generic;

public static class SignInService
{
    public static bool SignedIn;
    public static readonly Dictionary<string, int> Ranks = new Dictionary<string, int>();

    public static bool SignIn() => SignedIn = true;
    public static void SignOut() => SignedIn = false;
    public static int GetRank(string leaderboardId) => Ranks.GetValueOrDefault(leaderboardId);
}
