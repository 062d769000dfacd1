namespace Com.Google.Android.Gms.Games.Stats 
{  
    using Com.Google.Android.Gms.Common.Api;
    /// <summary>
    /// Defines an interface to the collection of a player's game statistics.
    /// </summary>
    public interface Stats
    {

        /// <summary>
        /// Asynchronously load the player's stats.
        /// </summary>
        /// <param name="api">The client object.</param>
        /// <param name="forceReload">Whether to bypass the cache.</param>
        /// <returns>A pending result for the player's stats.</returns>
        PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient api, bool forceReload);

    }

    /// <summary>
    /// Response upon loading a player's Stats.
    /// </summary>
    public interface Stats_LoadPlayerStatsResult : Result
    {

        /// <summary>
        /// Returns the PlayerStats upon successful load.
        /// </summary>
        PlayerStats getPlayerStats();
    }
}
