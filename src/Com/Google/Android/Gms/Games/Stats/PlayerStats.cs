/*
 * Declares read-only accessors for a player's metrics: session count, average length and
 * percentile, days since last play, purchase count, and float spend and churn estimates.
 */
namespace Com.Google.Android.Gms.Games.Stats
{

    /// <summary>
    /// Represents the player's metrics.
    /// </summary>
    public interface PlayerStats
    {
        float getAverageSessionLength();
        float getChurnProbability();
        int getDaysSinceLastPlayed();
        int getNumberOfPurchases();
        int getNumberOfSessions();
        float getSessionPercentile();
        float getSpendPercentile();
        float getSpendProbability();
        float getHighSpenderProbability();
        float getTotalSpendNext28Days();
    }
}
