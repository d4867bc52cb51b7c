/*
 * Wraps Unity's Social API: the component authenticates the local user once at Start, and the
 * static methods open the leaderboard and achievement screens or report progress and scores, each
 * passing a callback that ignores the result.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;

/// <summary>
/// Leaderboards and achievements through the sign-in service (Social).
/// </summary>
public class GoogleServices : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Init();
    }
    private void Init()
    {
        Connection();
    }
    void OnDestroy()
    {
    }

    void UpdateBoardInfo()
    {
    }
    void OnPlayerDisconnected()
    {
    }

    void OnPlayerConnected()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }

    void Connection()
    {
        // Authentication completes asynchronously; the callback only logs whether it succeeded.
        Social.localUser.Authenticate((bool success) => { Debug.Log("GoogleServices connected " + success); });
    }

    public static void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }

    public static void ShowAchievments()
    {
        Social.ShowAchievementsUI();
    }
    public static void UnlockAchievement(string id)
    {
        // Reporting 100.0 marks the achievement fully complete rather than partly progressed.
        Social.ReportProgress(id, 100.0, (bool success) => { });
    }
    public static void SetLeaderBoardsBestScores(int score)
    {
        // Each score method posts a raw integer to one fixed leaderboard ID; the two below use
        // literal ID strings instead of a LeaderboardManager constant.
        Social.ReportScore(score, LeaderboardManager.leaderboard_best_socres, (bool success) => { });
    }
    public static void SetLeaderBoardsMaxCombos(int maxCombos)
    {
        Social.ReportScore(maxCombos, "LEADERBOARD_MAX_COMBOS_ID", (bool success) => { });
    }
    public static void SetLeaderBoardsBestLevel(int bestLevel)
    {
        Social.ReportScore(bestLevel, "LEADERBOARD_BEST_LEVEL_ID", (bool success) => { });
    }
}
