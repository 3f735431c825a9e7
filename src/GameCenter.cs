using UnityEngine;

/// <summary>
/// Signs the player in and out of the game service and asks it for the player's rank.
/// </summary>
public class GameCenter : MonoBehaviour
{
    // Saved once the player signs in, so that Splash signs in by itself on the first start only.
    public const string STORAGE_CONNECT = "GameServiceConnect";
    private const string HS_RANK = "HS_RANK";

    public static GameCenter Instance;

    public bool LoggedIn
    {
        get { return SignInService.SignedIn; }
    }

    void Awake()
    {
        Instance = this;
    }

    public void Authenticate()
    {
        if (SignInService.SignIn())
        {
            GameDataController.Save<bool>(true, STORAGE_CONNECT);
        }
    }

    public void Disconnect()
    {
        SignInService.SignOut();
    }

    // Kept as the rank Endscreen shows while signed out.
    public int GetLeaderboardRanking(string leaderboardId)
    {
        int rank = SignInService.GetRank(leaderboardId);
        GameDataController.Save<int>(rank, HS_RANK);
        return rank;
    }
}
