using System;


namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Saved game metadata (returned by OpenSavedGame and SavedGameSelectUI.)
    /// This class has all the publicly available data for a particular saved game.
    /// </summary>
    public interface ISavedGameMetadata
    {
        /// <summary>
        /// If the IsOpen is
        /// true, then this saved file represents an open and useable file,
        /// if it is false, then the file is read-only.  It is not legal to
        /// attempt a write against a closed file.  See ConflictResolutionStrategy
        /// for more information about generating a merged data set from
        /// unmerged metadata.
        /// </summary>
        /// <value><c>true</c> if this instance is open; otherwise, <c>false</c>.</value>
        bool IsOpen { get; }

        /// <summary>
        /// Gets the Filename of this metadata.
        /// </summary>
        /// <value>The name of the file.</value>
        string Filename { get; }

        /// <summary>
        /// Gets the description of this save.
        /// </summary>
        /// <value>The description.</value>
        string Description { get; }

        /// <summary>
        /// Gets the cover image URL.
        /// </summary>
        /// <value>The cover image URL.</value>
        string CoverImageURL { get; }

        /// <summary>
        /// Gets the total amount of time the game has been played.
        /// </summary>
        /// <value>The total time played.</value>
        TimeSpan TotalTimePlayed { get; }

        /// <summary>
        /// When the last modification to the data occurred.
        /// </summary>
        /// <value>The last modified timestamp.</value>
        DateTime LastModifiedTimestamp { get; }
    }
}
