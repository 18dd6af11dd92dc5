// Stand-in for the ZipStorer package (3.x): writes a zip archive into a stream through System.IO.Compression.
using System.IO.Compression;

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
            Deflate = 8
        }

        private readonly ZipArchive archive;

        private ZipStorer(Stream stream, string comment)
        {
            // ZipArchive of .NET Framework writes no archive comment.
            archive = new ZipArchive(stream, ZipArchiveMode.Create, true);
        }

        public static ZipStorer Create(Stream stream, string comment)
        {
            return new ZipStorer(stream, comment);
        }

        /// <summary>
        /// Adds the rest of the source stream, deflated, as the entry filename, dated modTime. ZipArchive of .NET
        /// Framework writes no entry comment.
        /// </summary>
        public void AddStream(Compression method, string filename, Stream source, DateTime modTime, string comment)
        {
            ZipArchiveEntry entry = archive.CreateEntry(filename, CompressionLevel.Optimal);
            entry.LastWriteTime = modTime;
            using (Stream target = entry.Open())
                source.CopyTo(target);
        }

        public void Dispose()
        {
            archive.Dispose();
        }
    }
}
