/*
 * Collects FileUpdate entries for one update folder and keeps Size as the running sum of their
 * DownloadSize, changed only through Add. RequiresUpdate tests that sum, so a list holding only
 * zero-size files counts as needing nothing.
 */
using System.Collections.Generic;
using System.IO;

namespace zalvador.Util
{
    public class FileUpdates
    {
        private readonly List<FileUpdate> _files = new List<FileUpdate>();

        public ExeManifestManager Mgr { get; }
        public DirectoryInfo DownloadTo { get; }
        public long Size { get; private set; }

        public bool RequiresUpdate => Size > 0;

        public IReadOnlyList<FileUpdate> Files => _files;

        public override string ToString() => $"Change size = {Size} in {DownloadTo}";

        public FileUpdates(ExeManifestManager mgr, DirectoryInfo downloadTo)
        {
            Mgr = mgr;
            DownloadTo = downloadTo;
        }

        public void Add(FileUpdate fileUpdate)
        {
            _files.Add(fileUpdate);
            Size += fileUpdate.DownloadSize;
        }
    }
}
