namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Saved game request status. Passed to most callbacks in the Saved Game system
    /// as the status of the operation. Callbacks that take a
    /// SavedGameRequestStatus as a parameter should check this value to
    /// ensure the operation was successful before processing the data in any way.
    /// </summary>
    public enum SavedGameRequestStatus
    {
        /// <summary>
        /// Success.
        /// </summary>
        Success = 1,

        /// <summary>
        /// Timeout error.
        /// </summary>
        TimeoutError = -1,

        /// <summary>
        /// Internal error.
        /// </summary>
        InternalError = -2,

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
