using System.IO;
using ProtoBuf;

namespace Assets.Code.Utils
{
    public static class ProtoUtils
    {
        /// <summary>
        /// Extension on the byte array, which must hold one whole encoded message of type T.
        /// </summary>
        public static T DecodeMessage<T>(this byte[] data)
        {
            using (var stream = new MemoryStream(data))
            {
                return Serializer.Deserialize<T>(stream);
            }
        }

        public static byte[] EncodeMessage<T>(T message)
        {
            using (var stream = new MemoryStream())
            {
                Serializer.Serialize(stream, message);
                // ToArray returns only the written bytes, without the buffer's spare capacity.
                return stream.ToArray();
            }
        }
    }
}
