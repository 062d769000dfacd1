/// <summary>
/// Play Games ids of the achievements and the leaderboard.
/// </summary>
public static class GPGSIds
{
    public const string
    achievement_master = "ACHIEVEMENT_MASTER_ID",
    achievement_advanced = "ACHIEVEMENT_ADVANCED_ID",
    achievement_skilled = "ACHIEVEMENT_SKILLED_ID",
    leaderboard_ant_smasher_score = "LEADERBOARD_ANT_SMASHER_SCORE_ID",
    achievement_expert = "ACHIEVEMENT_EXPERT_ID",
    achievement_proficient = "ACHIEVEMENT_PROFICIENT_ID";
}
