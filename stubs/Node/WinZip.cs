// Stand-in for the node host: its zip utility.
using System.IO;
using System.IO.Compression;

namespace Node.Lib.Utility
{
    public class WinZip
    {
        public string ExtractZipToString(byte[] zip)
        {
            using (ZipArchive archive = new ZipArchive(new MemoryStream(zip), ZipArchiveMode.Read))
            using (StreamReader reader = new StreamReader(archive.Entries[0].Open()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
