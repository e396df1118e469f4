namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Conflict resolution strategy. In certain cases, there may be a conflict when
    /// creating a new saved game. For example if two devices are set up
    /// with the same account, and not connected to the network. In this
    /// case when each device creates a new saved game, there will be two games with
    /// the same name. This enumeration is passed to the open callbacks to
    /// indicate how to resolve the situation. An application can use one of
    /// the pre-defined strategies (e.g., USE_LONGEST_PLAYTIME), or
    /// calculate it's own strategy. When implemented this way, the client will open the
    /// saved game as read-only and set the IsOpen property to
    /// false. The application can then handle the conflict in
    /// some way.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// The use longest playtime.
        /// </summary>
        UseLongestPlaytime,

        /// <summary>
        /// The use original.
        /// </summary>
        UseOriginal,

        /// <summary>
        /// The use unmerged.
        /// </summary>
        UseUnmerged,
    }
}
