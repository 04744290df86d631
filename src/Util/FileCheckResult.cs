/*
 * Holds one file's check: its FileInfo, whether it exists, its computed checksum and whether that
 * matched.
 */
using System.IO;

namespace zalvador.Util
{
    public class FileCheckResult
    {
        public FileInfo? File { get; set; }
        public long Crc { get; set; }
        public bool Valid { get; set; }

        public bool Exists { get; set; }
    }
}
