/*
 * Reads files from a FileConnection's FTP folder. Every request is built by Create, so each one
 * carries the same credential, binary mode, passive mode and closed connection. Open, FileExists
 * and GetFileInfo block the caller, and DownloadStringAsync awaits its transfer. GetFileAsync
 * returns a FileDownload at once and fills it from a background task. No connection outlives a
 * call, so Dispose has nothing to release and the calls may come in any order.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using zalvador.Util;

namespace zalvador.FileUtil
{
    /// <summary>
    /// An FTP session over FtpWebRequest, each call one request.
    /// </summary>
    public class FileSession : IFileSource
    {
        private readonly FileConnection _conn;

        public FileSession(FileConnection conn)
        {
            _conn = conn;
        }

        private FtpWebRequest Create(string path, string method)
        {
            var req = (FtpWebRequest)WebRequest.Create(m.NetCombine(_conn.BaseUri.AbsoluteUri, path));
            req.Method = method;
            req.Credentials = _conn.Credential;
            req.UseBinary = true;
            req.UsePassive = true;
            // With KeepAlive off, the connection closes after each response, so two-command calls
            // such as GetFileInfo connect and log in twice.
            req.KeepAlive = false;
            return req;
        }

        /// <summary>
        /// Lists the folder, so an unreachable server fails here.
        /// </summary>
        public void Open()
        {
            using (var resp = Create("", WebRequestMethods.Ftp.ListDirectory).GetResponse())
            {
            }
        }

        public async Task<string> DownloadStringAsync(string path, CancellationToken ct)
        {
            using (var resp = await Create(path, WebRequestMethods.Ftp.DownloadFile).GetResponseAsync())
            using (var stream = resp.GetResponseStream())
            using (var ms = new MemoryStream())
            {
                // Only the body copy observes the token, because the response has already arrived.
                // Cancelling here throws out of the method.
                await stream.CopyToAsync(ms, 81920, ct);
                return new UTF8Encoding(false).GetString(ms.ToArray());
            }
        }

        public bool FileExists(string path)
        {
            try
            {
                GetFileInfo(path);
                return true;
            }
            catch (WebException ex) when ((ex.Response as FtpWebResponse)?.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
            {
                // Only a file-unavailable reply (FTP 550) means the file is absent. Any other
                // WebException, such as a login or connection failure, reaches the caller.
                return false;
            }
        }

        public FileSourceInfo GetFileInfo(string path)
        {
            var info = new FileSourceInfo();
            // Size and timestamp come from two separate commands, SIZE and then MDTM, each a full
            // request.
            using (var resp = (FtpWebResponse)Create(path, WebRequestMethods.Ftp.GetFileSize).GetResponse())
            {
                info.Length = resp.ContentLength;
            }
            using (var resp = (FtpWebResponse)Create(path, WebRequestMethods.Ftp.GetDateTimestamp).GetResponse())
            {
                info.LastWriteTime = resp.LastModified;
            }
            return info;
        }

        public FileDownload GetFileAsync(string path, DirectoryInfo toDir, CancellationToken ct)
        {
            var dl = new FileDownload { File = m.FileCombine(toDir, Path.GetFileName(path)) };
            Task.Run(async () =>
            {
                try
                {
                    long length = GetFileInfo(path).Length;
                    m.CreateDirectoryTree(toDir);
                    using (var resp = await Create(path, WebRequestMethods.Ftp.DownloadFile).GetResponseAsync())
                    using (var stream = resp.GetResponseStream())
                    using (var fs = m.OpenWrite(dl.File))
                    {
                        var buffer = new byte[81920];
                        long done = 0;
                        int read;
                        while ((read = await stream.ReadAsync(buffer, 0, buffer.Length, ct)) > 0)
                        {
                            await fs.WriteAsync(buffer, 0, read, ct);
                            done += read;
                            // Progress is a percentage: 40960 of 163840 bytes gives 25.0. A zero
                            // or unknown (-1) length reports 100 at once.
                            dl.FileProgress = length > 0 ? done * 100.0 / length : 100;
                        }
                    }
                    dl.FileProgress = 100;
                }
                catch (Exception ex)
                {
                    // Nothing awaits this task, so every failure, cancellation included, is stored
                    // rather than thrown. Callers must read Exception once IsDone is true.
                    dl.Exception = ex;
                }
                finally
                {
                    // IsDone is written last on every path, so nothing in dl changes after it
                    // turns true.
                    dl.IsDone = true;
                }
            });
            return dl;
        }

        public void Dispose()
        {
        }
    }
}
