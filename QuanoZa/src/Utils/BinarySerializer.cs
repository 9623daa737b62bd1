using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace QuanoZa.Utils
{
    class BinarySerializer
    {
       /// <summary>
       /// Leaves the stream positioned at its end, after the written bytes, so a reader must seek
       /// back to the start first.
       /// </summary>
       public static MemoryStream SerializeToStream(object o)
        {
            MemoryStream stream = new MemoryStream();
            IFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, o);
            return stream;
        }

        public static object DeserializeFromStream<T>(T stream)
        {
            object o = null;

            MemoryStream tmp = new MemoryStream();

            // Compares the static type T, so a MemoryStream passed as a Stream takes the copy
            // branch, and any other T leaves tmp empty, which makes deserializing fail.
            if (typeof(T) == typeof(MemoryStream))
            {
                tmp = stream as MemoryStream;
            }
            else if (stream is Stream)
            {
                Stream stream_object = stream as Stream;

                byte[] buffer = new byte[16384];
                int n;
                // Copies from the stream's current position to its end in 16 KB chunks.
                while ((n = stream_object.Read(buffer, 0, buffer.Length)) > 0)
                    tmp.Write(buffer, 0, n);
            }
                    

            IFormatter formatter = new BinaryFormatter();
            // Only the types of the cache settings, the one object read back, are made from the stream.
            formatter.Binder = new AllowedTypesBinder(typeof(ProjectFile.cParamUpAndDown), typeof(ParameterUpAndDownloadVersion));
            // Rewinds, since a filled copy or a stream from SerializeToStream sits at its end;
            // this also moves a caller's MemoryStream.
            tmp.Seek(0, SeekOrigin.Begin);
            o = formatter.Deserialize(tmp);
            return o;
        }
    }
}
