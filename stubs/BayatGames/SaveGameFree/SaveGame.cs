// Stand-in for the Save Game Free library (not the library): a small working replacement of
// SaveGame with the members that the game calls. Each identifier is one file in the save folder,
// written and read through the serializer.
using System.IO;
using System.Text;
using BayatGames.SaveGameFree.Serializers;
using UnityEngine;

namespace BayatGames.SaveGameFree
{
    public static class SaveGame
    {
        public static ISaveGameSerializer Serializer = new SaveGameJsonSerializer();

        static string PathOf(string identifier) => Path.Combine(Application.persistentDataPath, identifier);

        public static void Save<T>(string identifier, T obj)
        {
            string path = PathOf(identifier);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream stream = File.Create(path))
                Serializer.Serialize(obj, stream, Encoding.UTF8);
        }

        /// <summary>default(T) when nothing was saved under the identifier.</summary>
        public static T Load<T>(string identifier)
        {
            if (!Exists(identifier))
                return default;
            using (FileStream stream = File.OpenRead(PathOf(identifier)))
                return Serializer.Deserialize<T>(stream, Encoding.UTF8);
        }

        public static bool Exists(string identifier) => File.Exists(PathOf(identifier));
    }
}
