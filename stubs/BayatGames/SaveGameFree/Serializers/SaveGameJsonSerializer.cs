// Part of the Save Game Free stand-in (stubs/BayatGames): the serializer, JSON through the
// framework's System.Text.Json.
using System.IO;
using System.Text;
using System.Text.Json;

namespace BayatGames.SaveGameFree.Serializers
{
    public class SaveGameJsonSerializer : ISaveGameSerializer
    {
        public void Serialize<T>(T obj, Stream stream, Encoding encoding)
        {
            using (StreamWriter writer = new StreamWriter(stream, encoding))
                writer.Write(JsonSerializer.Serialize(obj));
        }

        public T Deserialize<T>(Stream stream, Encoding encoding)
        {
            using (StreamReader reader = new StreamReader(stream, encoding))
                return JsonSerializer.Deserialize<T>(reader.ReadToEnd());
        }
    }
}
