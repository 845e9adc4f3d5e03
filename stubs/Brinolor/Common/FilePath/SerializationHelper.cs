// Stand-in for the maker's file helpers (Brinolor.Common.FilePath), written from its callers.
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Brinolor.Common.FilePath
{
    /// <summary>Objects (the survey pictures) to bytes for a binary column and back.</summary>
    public static class SerializationHelper
    {
        public static byte[] SerializeObject(object obj)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, obj);
                return stream.ToArray();
            }
        }

        public static object DeserializeObject(byte[] data)
        {
            using (MemoryStream stream = new MemoryStream(data))
            {
                return new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}
