/*
 * Callback signature that takes an id and a progress value, and reports its outcome to a bool
 * callback.
 */
using System;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
