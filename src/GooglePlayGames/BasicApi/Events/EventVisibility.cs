/*
 * Two visibility states for an event, stored with explicit values one and two.
 */
using UnityEngine;

namespace GooglePlayGames.BasicApi.Events
{
	public enum EventVisibility
    {
        Hidden = 1, Revealed = 2
    }
}
