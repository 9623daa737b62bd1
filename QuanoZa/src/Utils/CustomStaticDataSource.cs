using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace QuanoZa
{
    /// <summary>
    /// Zip entry source over a stream held in memory, so data that is not a file can be added to
    /// a ZipFile update.
    /// </summary>
    class CustomStaticDataSource : IStaticDataSource
    {
        private Stream _stream;

        public Stream GetSource()
        {
            return _stream;
        }

        /// <summary>
        /// Sets the stream to add; it is read from its start.
        /// </summary>
        public void SetStream(Stream inputStream)
        {
            _stream = inputStream;
            _stream.Position = 0;
        }
    }
}
