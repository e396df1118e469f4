namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Select UI status. This is the result of trying to show the saved
    /// game UI. It indicates why the SavedGameSelectUI display has been
    /// dismissed (e.g., user selected a saved game, closed UI with
    /// cancel, user has no saved games, or an error occurred.)
    /// </summary>
    public enum SelectUIStatus
    {
        /// <summary>
        /// Saved game selected.
        /// </summary>
        SavedGameSelected = 1,

        /// <summary>
        /// User closed UI.
        /// </summary>
        UserClosedUI = 2,

        /// <summary>
        /// Internal error.
        /// </summary>
        InternalError = -1,

        /// <summary>
        /// Timeout error.
        /// </summary>
        TimeoutError = -2,

        /// <summary>
        /// Authentication error.
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        /// Bad input error.
        /// </summary>
        BadInputError = -4,
    }
}
