namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Conflict resolver. This interface is passed to the conflict callback
    /// (which is set up when calling Native.Open.) This interface provides
    /// a method to resolve the conflict triggered by a failed save
    /// operation.
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>
        /// Choose the metadata (and implicitly the data). Also note the
        /// Description property must be set, so that if it is necessary, the
        /// client can estimate playtime.
        /// </summary>
        /// <param name="chosenMetadata">Chosen metadata.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
