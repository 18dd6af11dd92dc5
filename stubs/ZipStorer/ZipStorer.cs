// Stand-in for the ZipStorer package (3.x): writes a zip archive into a stream through SharpZipLib.
using ICSharpCode.SharpZipLib.Zip;

namespace System.IO
{
    /// <summary>
    /// A zip archive being written into a stream. The archive is complete once the storer is disposed; the stream
    /// stays open, so a MemoryStream can be read afterwards.
    /// </summary>
    public class ZipStorer : IDisposable
    {
        public enum Compression : ushort
        {
            Store = 0,
            Deflate = 8
        }

        private readonly ZipOutputStream archive;

        private ZipStorer(Stream stream, string comment)
        {
            // No Zip64 fields: nothing then stands between an entry's name and its data.
            archive = new ZipOutputStream(stream) { IsStreamOwner = false, UseZip64 = UseZip64.Off };
            archive.SetComment(comment);
        }

        public static ZipStorer Create(Stream stream, string comment)
        {
            return new ZipStorer(stream, comment);
        }

        /// <summary>
        /// Adds the rest of the source stream, stored as it is or deflated, as the entry filename, dated modTime.
        /// </summary>
        public void AddStream(Compression method, string filename, Stream source, DateTime modTime, string comment)
        {
            archive.PutNextEntry(new ZipEntry(filename)
            {
                CompressionMethod = method == Compression.Store ? CompressionMethod.Stored : CompressionMethod.Deflated,
                DateTime = modTime,
                Comment = comment,
            });
            source.CopyTo(archive);
            archive.CloseEntry();
        }

        public void Dispose()
        {
            archive.Dispose();
        }
    }
}
