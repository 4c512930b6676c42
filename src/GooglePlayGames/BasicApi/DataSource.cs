using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    /**
     * Data Source. Each constant defines a single data source, specifying where we prefer to load
     * data from.
     */
    public enum DataSource
    {
        /**
         * Prefer fetching the latest data from the cache. If cached data is available, it will be
         * returned. Otherwise, new data will be fetched from the network. Note that if the cached
         * data is stale, the caller is considered "online" and can assume they have a good
         * connection, they will still be served networked data.
         */
        ReadCacheOrNetwork,

        /**
         * Prefer fetching data from Network only. In this case the caller must be online to proceed.
         */
        ReadNetworkOnly
    }
}
