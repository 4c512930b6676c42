/*
 * Receives the details of each endpoint found and the id of each endpoint lost.
 */
using UnityEngine;

namespace GooglePlayGames.BasicApi.Nearby
{
    public interface IDiscoveryListener
    {
        void OnEndpointFound(EndpointDetails discoveredEndpoint);
        void OnEndpointLost(string lostEndpointId);
    }
}
