namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// The data source. This enumeration is used by operations to
    /// indicate the data source (e.g., whether the file should be served
    /// from a cache, or should be served from the server.)
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Network & cache lookup. Reads data from disk or from the network
        /// as smart. This is what you probably want to use.
        /// </summary>
        ReadCacheOrNetwork, // Reading preferred source (disk or network)

        /// <summary>
        /// Network only lookup. This will bypass the cache and ensure
        /// the data returned is from the network.
        /// </summary>
        ReadNetworkOnly, // Network required data source
    }
}
