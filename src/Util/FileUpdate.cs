/*
 * Describes one manifest file to bring into the update folder: its manifest path, the local
 * FileInfo, an optional patch path and the byte count to transfer. DownloadSize is the patch
 * length when positive, otherwise the whole file's manifest size.
 */
using System.IO;
using zalvador.JsonStructs;

namespace zalvador.Util
{
    public class FileUpdate
    {
        public WalkFile Wf { get; }
        public ExeFile File => Wf.File;
        public FileInfo Info { get; }
        public string DownloadPathName { get; }
        public long DownloadSize { get; }
        public string? AltDownloadFile { get; }

        public override string ToString() => $"{File} dl file = {DownloadPathName} dl size = {DownloadSize}";

        public FileUpdate(WalkFile wf, FileInfo info, string? altDownloadFile, long altSize)
        {
            Wf = wf;
            Info = info;
            AltDownloadFile = altDownloadFile;

            DownloadPathName = wf.PathFileName;
            DownloadSize = altSize <= 0 ? wf.File.Size : altSize;
        }
    }
}
