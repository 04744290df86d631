using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace zalvador.FileUtil
{
    /// <summary>
    /// Read access to a file server folder; paths are relative to it.
    /// </summary>
    public interface IFileSource : IDisposable
    {
        void Open();
        Task<string> DownloadStringAsync(string path, CancellationToken ct);
        bool FileExists(string path);
        FileSourceInfo GetFileInfo(string path);
        FileDownload GetFileAsync(string path, DirectoryInfo toDir, CancellationToken ct);
    }

    public class FileSourceInfo
    {
        public long Length { get; set; }
        public DateTime LastWriteTime { get; set; }
    }

    /// <summary>
    /// A download running in the background, polled through IsDone and FileProgress (0-100).
    /// </summary>
    public class FileDownload
    {
        public bool IsDone { get; internal set; }
        public double FileProgress { get; internal set; }
        public Exception Exception { get; internal set; }
        public FileInfo File { get; internal set; }
    }
}
