/*
 * Writes an object of any type to a stream in a given text encoding, and reads one back.
 */
using UnityEngine;
using System.IO;
using System.Text;

namespace BayatGames.SaveGameFree.Serializers
{
    public interface ISaveGameSerializer
    {
        void Serialize<T>(T obj, Stream stream, Encoding encoding);
        T Deserialize<T>(Stream stream, Encoding encoding);
    }
}
