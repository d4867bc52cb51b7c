/// <summary>
/// Groups string identifiers for five combo achievements and one best-scores leaderboard; because
/// each is const, its value is copied into referencing code when that code is compiled.
/// </summary>
public static class LeaderboardManager
{
    public const string achievement_ultimate_combo = "ACHIEVEMENT_ULTIMATE_COMBO_ID";
    public const string achievement_ultra_combo = "ACHIEVEMENT_ULTRA_COMBO_ID";
    public const string achievement_mega_combo = "ACHIEVEMENT_MEGA_COMBO_ID";
    public const string achievement_super_combo = "ACHIEVEMENT_SUPER_COMBO_ID";
    public const string leaderboard_best_socres = "LEADERBOARD_BEST_SCORES_ID";
    public const string achievement_monster_combo = "ACHIEVEMENT_MONSTER_COMBO_ID";
}
