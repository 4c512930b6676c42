/*
 * Names the two base locations a save path can be chosen from.
 */
using UnityEngine;

namespace BayatGames.SaveGameFree
{
    public enum SaveGamePath
    {
        PersistentDataPath,
        DataPath
    }
}
