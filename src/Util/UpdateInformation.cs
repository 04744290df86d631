/*
 * Keeps a local copy of a remote index file and an error page, and picks the address to show: the
 * remote information page when it can be opened, else the local error page. The index's first line
 * names the information page and its second line the error page, both relative to the remote
 * information directory. UpdateInformationAsync fills both path fields and must run before
 * GetInfoUri. _activeFileType is shared: failures set Error, which makes GetInfoUri skip the
 * remote page, until a download succeeds and sets Info.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace zalvador.Util
{
    public class UpdateInformation
    {
        private readonly DirectoryInfo _localDir;
        private readonly FileInfo _localFile;

        private readonly string _connDir;
        private readonly string _connFile;
        private const string LOCAL_ERROR_FILE_PATH = "error/error_information.html";
        private const string INFO_DIR = "data/customer/information";

        public string _updateInfoPath;
        public string _errorInfoPath;

        public event EventHandler InfoUpdated;

        private FileType _activeFileType;

        private enum FileType
        {
            Info,
            Error
        }

        public UpdateInformation(DirectoryInfo localDir)
        {
            _localDir = localDir;
            _localFile = m.FileCombine(_localDir, m.ACTIVE_INFORMATION_FILE);
            _connDir = m.NetCombine(GlobalValues.ZalvadorConnectUrl, INFO_DIR);
            _connFile = m.NetCombine(_connDir, m.ACTIVE_INFORMATION_FILE);
        }

        /// <summary>
        /// The index is refreshed first because UpdateErrorFile reads the error page name from it.
        /// Otherwise the error page is fetched only when no local copy exists. The information path
        /// is built from the local index afterwards.
        /// </summary>
        public async Task UpdateInformationAsync()
        {
            if (CheckForActiveFileUpdate())
            {
                await UpdateInfoActiveFile();
                await UpdateErrorFile();
            }
            else if (CheckForErrorFileUpdate())
            {
                await UpdateErrorFile();
            }
            _updateInfoPath = m.NetCombine(_connDir, GetActiveFileName(FileType.Info));
            _errorInfoPath = m.FileCombine(_localDir, LOCAL_ERROR_FILE_PATH).FullName;

            InfoUpdated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Opening the remote stream tests whether the page is reachable. On failure the type turns
        /// to Error, so later calls go straight to the local error page. Returns null when neither
        /// page is available.
        /// </summary>
        public Uri GetInfoUri()
        {
            try
            {
                if (_activeFileType == FileType.Info)
                {
                    try
                    {
                        using (var wc = new WebClient())
                        using (Stream stream = wc.OpenRead(_updateInfoPath))
                        {
                            if (stream.CanRead)
                            {
                                return new Uri(_updateInfoPath);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        _activeFileType = FileType.Error;
                    }
                }
                if (File.Exists(_errorInfoPath))
                    return new Uri(_errorInfoPath);
            }
            catch (Exception)
            {
                _activeFileType = FileType.Error;
            }
            return null;
        }

        /// <summary>
        /// Reads both streams byte by byte until they differ or the local one ends. They count as
        /// equal only when both end together: local ABC against remote ABCD stops at -1 versus 'D'
        /// and gives false.
        /// </summary>
        private bool FileCompare()
        {
            int localByte;
            int remoteByte;
            using var fs1 = _localFile.OpenRead();
            WebClient wc = new WebClient();
            using (Stream stream = wc.OpenRead(_connFile))
            {
                if (stream.CanRead)
                {
                    do
                    {
                        localByte = fs1.ReadByte();
                        remoteByte = stream.ReadByte();
                    }
                    while ((localByte == remoteByte) && (localByte != -1));

                    fs1.Close();
                    stream.Close();

                    return ((localByte - remoteByte) == 0);
                }
                _activeFileType = FileType.Error;
                return true;
            }
        }

        /// <summary>
        /// True when there is no local index or it differs from the remote one. Any exception, such
        /// as an unreachable server, sets Error and gives false.
        /// </summary>
        private bool CheckForActiveFileUpdate()
        {
            try
            {
                if (!_localFile.Exists)
                {
                    return true;
                }
                var wc = new WebClient();
                using (Stream stream = wc.OpenRead(_connFile))
                {
                    if (!stream.CanRead)
                    {
                        throw new Exception("Connection file not found. File path " + _connFile);
                    }
                }
                if (!FileCompare())
                {
                    return true;
                }
            }
            catch (Exception)
            {
                _activeFileType = FileType.Error;
            }

            return false;
        }

        private bool CheckForErrorFileUpdate()
        {
            try
            {
                if (!m.FileCombine(_localDir, LOCAL_ERROR_FILE_PATH).Exists)
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        private async Task UpdateInfoActiveFile()
        {
            await DownloadFile(_connFile, _localFile);

            _localFile.Refresh();
            _localDir.Refresh();
        }

        /// <summary>
        /// Skipped when there is no local index, because the error page name is read from it.
        /// </summary>
        private async Task UpdateErrorFile()
        {
            if (!_localFile.Exists) return;
            await DownloadFile(m.NetCombine(_connDir, GetActiveFileName(FileType.Error)), m.FileCombine(_localDir, LOCAL_ERROR_FILE_PATH));
        }

        /// <summary>
        /// Opens the remote file once to check that it is readable, then creates the directory and
        /// downloads over the local path. Success sets Info; any exception is swallowed and sets
        /// Error.
        /// </summary>
        private async Task DownloadFile(string connFile, FileInfo localFile)
        {
            try
            {
                var di = localFile.Directory;
                if (!di.Exists)
                {
                    m.CreateDirectoryTree(di);
                }
                using (var wc = new WebClient())
                {
                    using (Stream stream = wc.OpenRead(connFile))
                    {
                        if (!stream.CanRead)
                        {
                            throw new Exception("Connection file not found. File path " + connFile);
                        }
                    }
                    await wc.DownloadFileTaskAsync(new Uri(connFile), localFile.FullName);
                    wc.Dispose();
                }

                _activeFileType = FileType.Info;
            }
            catch (Exception)
            {
                _activeFileType = FileType.Error;
            }

        }

        /// <summary>
        /// Example: an index whose lines are "info.html" and "err.html" gives "err.html" for Error.
        /// </summary>
        private string GetActiveFileName(FileType fType)
        {
            var text = File.ReadAllLines(_localFile.FullName);
            return text[(int) fType];
        }
    }
}
