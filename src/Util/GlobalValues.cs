/*
 * Holds process-wide values filled by LoadGlobalValues: two FileConnection values, a connect URL
 * and the game installation folder. Each value has a built-in stored string as its default and an
 * ini file, looked up by relative name in the current directory, as an override. The installation
 * folder comes from the machine registry value dstpath. All these properties stay null until
 * LoadGlobalValues runs.
 */
using System.IO;
using System.Threading.Tasks;
using System;
using Microsoft.Win32;
using zalvador.FileUtil;
using static zalvador.Util.m;

namespace zalvador.Util
{
    internal static class GlobalValues
    {
        public const string REGISTRY_ROOT = @"SOFTWARE\AlreLin Beta Corporation";
        public const string LAUNCHER_REGKEY = @"evrerel";

        // file connections are used readonly, user specified file download source points to download-only directory on FTP servers
        public const string LAUNCHER_DOWNLOAD_ONLY_FTP_CONN = "";
        public const string GAME_DOWNLOAD_ONLY_FTP_CONN = "";
        public const string ZALVADOR_CONN_URL = "";

        public static string GetWindowTitle()
        {
            return PROGRAM_TITLE + " [v " + m.Version + "]";
        }

        /// <summary>
        /// CreateSubKey opens the current user's key with write access and creates it when absent,
        /// so merely reading a game's registry values creates its key.
        /// </summary>
        public static RegistryKey? OpenUserRegistryKey(string title)
        {
            return Registry.CurrentUser.CreateSubKey(REGISTRY_ROOT + @"\" + title, true);
        }

        /// <summary>
        /// The machine key is opened read-only and gives null when absent, which the caller handles
        /// with ?.
        /// </summary>
        public static RegistryKey? OpenMachineRegistryKey(string title)
        {
            return Registry.LocalMachine.OpenSubKey(REGISTRY_ROOT + @"\" + title);
        }

        public static FileConnection? LauncherFileConn { get; private set; }
        public static FileConnection? GameFileConn { get; private set; }
        public static string? ZalvadorConnectUrl { get; private set; }

        public static DirectoryInfo? GameInstallationDirectory { get; private set; }

        private static DirectoryInfo AssignGameInstallationDirectory()
        {
            string? dstpath;
            using (var key = OpenMachineRegistryKey(LAUNCHER_REGKEY))
            {
                dstpath = (string?)key?.GetValue("dstpath");
            }

            // A missing, empty or whitespace value falls back to the executable's folder.
            if (string.IsNullOrWhiteSpace(dstpath))
                dstpath = ExeDir.FullName;
            return new DirectoryInfo(dstpath);
        }

        public static async Task LoadGlobalValues()
        {
            if (!string.IsNullOrWhiteSpace(LAUNCHER_DOWNLOAD_ONLY_FTP_CONN))
                LauncherFileConn = new FileConnection(m.FromStoredString(LAUNCHER_DOWNLOAD_ONLY_FTP_CONN));
            if (!string.IsNullOrWhiteSpace(GAME_DOWNLOAD_ONLY_FTP_CONN))
                GameFileConn = new FileConnection(m.FromStoredString(GAME_DOWNLOAD_ONLY_FTP_CONN));
            if (!string.IsNullOrWhiteSpace(ZALVADOR_CONN_URL))
                ZalvadorConnectUrl = m.FromStoredString(ZALVADOR_CONN_URL);

            // The ini files are read after the stored strings so they take precedence; a missing
            // or blank file keeps the earlier value.
            LauncherFileConn = await ReadConnectionFileAsync(DOWNLOAD_ONLY_LAUNCHER_FTP_CONNECTION_INI_FILENAME, LauncherFileConn);
            GameFileConn = await ReadConnectionFileAsync(DOWNLOAD_ONLY_GAME_FTP_CONNECTION_INI_FILENAME, GameFileConn);
            ZalvadorConnectUrl = await ReadUrlFileAsync("rz.ini", ZalvadorConnectUrl);
            GameInstallationDirectory = AssignGameInstallationDirectory();
        }

        internal static async Task<FileConnection> ReadConnectionFileAsync(string fileName, FileConnection defaultFtpConn)
        {
            // used by testers so they don't have to register the connection in their real registry
            var ftpc = defaultFtpConn;
            // Any exception from reading the file or building the FileConnection is swallowed and
            // the default is returned.
            try
            {
                FileInfo info = new FileInfo(fileName);
                if (info.Exists)
                {
                    // A new CancellationToken can never be cancelled, so the read always runs to
                    // completion.
                    var str = await ReadStringFileAsync(info, new System.Threading.CancellationToken());
                    if (!string.IsNullOrWhiteSpace(str))
                        ftpc = new FileConnection(str);
                }
            }
            catch (System.Exception)
            {
            }

            return ftpc;
        }

        /// <summary>
        /// Returns the file's trimmed text, or the default if the file is missing, empty or
        /// unreadable.
        /// </summary>
        internal static async Task<string?> ReadUrlFileAsync(string fileName, string? defaultUrl)
        {
            try
            {
                FileInfo info = new FileInfo(fileName);
                if (info.Exists)
                {
                    var str = await ReadStringFileAsync(info, new System.Threading.CancellationToken());
                    if (!string.IsNullOrWhiteSpace(str))
                        return str.Trim();
                }
            }
            catch (System.Exception)
            {
            }

            return defaultUrl;
        }

    }
}
