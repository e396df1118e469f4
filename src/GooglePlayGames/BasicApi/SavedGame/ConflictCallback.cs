namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Conflict callback. This callback is called when a conflict is
    /// detected when trying to save a game. The callback should not call
    /// any save operations on the game service as it is executed on the
    /// same thread as the callback. It needs to return and let the other
    /// operations complete.
    /// </summary>
    /// <param name="resolver">An IConflictResolver object which can be used to resolve the conflict.
    /// </param>
    /// <param name="original">Original version of the saved game metadata.
    /// This is the version of the data that exists in the cloud when the
    /// conflict is detected.</param>
    /// <param name="originalData">Original version of the saved game.
    /// This is the data of the save that exists in the cloud when the
    /// conflict is detected.</param>
    /// <param name="unmerged">Unmerged game. This is the version of the
    /// data that failed to save due to the conflict.</param>
    /// <param name="unmergedData">Unmerged data. This is the version of the
    /// data that failed to save due to the conflict.</param>
    public delegate void ConflictCallback(
        IConflictResolver resolver,
        ISavedGameMetadata original,
        byte[] originalData,
        ISavedGameMetadata unmerged,
        byte[] unmergedData);
}
