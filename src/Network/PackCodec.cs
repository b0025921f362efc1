using System;
using System.IO;
using ProtoBuf;

namespace Network
{
    /// <summary>
    /// Turns the bj/pvp messages into their protobuf bytes and back.
    /// </summary>
    public static class PackCodec
    {
        /// <summary>
        /// Written by the message's runtime type, so a message passed as object keeps its fields.
        /// </summary>
        public static byte[] Serialize(object _message)
        {
            if (_message == null)
            {
                return null;
            }

            using (MemoryStream _stream = new MemoryStream())
            {
                Serializer.NonGeneric.Serialize(_stream, _message);
                return _stream.ToArray();
            }
        }

        /// <summary>
        /// Null for null or unreadable bytes; callers treat that as a network error.
        /// </summary>
        public static T Deserialize<T>(byte[] _data) where T : class
        {
            if (_data == null)
            {
                return null;
            }

            try
            {
                using (MemoryStream _stream = new MemoryStream(_data))
                {
                    return Serializer.Deserialize<T>(_stream);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
