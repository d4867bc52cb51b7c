using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;

/// <summary>
/// Every method body is empty, so the static leaderboard and achievement calls have no effect when
/// the game calls them.
/// </summary>
public class GoogleServices : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }
    private void Init()
    {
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
    }

    public static void ShowLeaderboard()
    {
    }

    public static void ShowAchievments()
    {
    }
    public static void UnlockAchievement(string id)
    {
    }
    public static void SetLeaderBoardsBestScores(int score)
    {
    }
    public static void SetLeaderBoardsMaxCombos(int maxCombos)
    {
    }
    public static void SetLeaderBoardsBestLevel(int bestLevel)
    {
    }
}
