/*
 * Receives message bytes from a remote endpoint together with a reliability flag, and that
 * endpoint's disconnect notice.
 */
using UnityEngine;

namespace GooglePlayGames.BasicApi.Nearby
{
    public interface IMessageListener
    {
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
