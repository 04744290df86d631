/*
 * Checks whether an installation is playable and moves it to a target game version, with the exe
 * manifest linking the two. UpdateAsync fetches the manifest from the session, stores it in the
 * install directory and marks the save data as updating. IsInstallValid refuses any install that
 * is marked this way, or whose stored manifest, listed files or exe do not check out. A manifest's
 * local file name is the last segment of its download Uri.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using zalvador.FileUtil;
using zalvador.JsonStructs;

namespace zalvador.Util {
    public class UpdateGameTool {
        readonly Installation _install;
        readonly JsonStructs.GameVersion _toGameVersion;

        public UpdateGameTool(Installation install, JsonStructs.GameVersion toGameVersion) {
            _install = install;
            _toGameVersion = toGameVersion;
        }

        /// <summary>
        /// Playable means the exe manifest matches its checksum and the files listed all exist without the archive flag.
        /// </summary>
        public static async Task<FileInfo> IsInstallValid(Installation install, CancellationToken ct) {
            // Each check returns null at the first failure, so a null does not say which check
            // failed. The exe FileInfo is returned only when all checks pass.
            if (install.SaveData.UpdateInProgress) return null;
            var installDir = install.InstallDir;
            if (!installDir.Exists) return null;
            var exeManifestFi = m.FileCombine(installDir, Path.GetFileName(install.RefVersion.Version.Manifest.Uri));
            if (!exeManifestFi.Exists) return null;
            var exeManifestJson = await m.ReadStringFileAsync(exeManifestFi, ct);
            // The checksum is taken over the text as read from disk and compared with the Crc
            // recorded for the installed version.
            if (exeManifestJson.ToCsum() != install.RefVersion.Version.Manifest.Crc) return null;
            var exeManifest = JsonConvert.DeserializeObject<ExeManifest>(exeManifestJson);
            if (exeManifest == null) return null;
            foreach (var walkFile in exeManifest.Contents.WalkFiles()) {
                var toFi = walkFile.ToFileInfo(installDir);
                if (!toFi.Exists || toFi.Attributes.HasFlag(FileAttributes.Archive)) return null;
            }
            var exeFile = m.FileCombine(installDir, exeManifest.Name);
            return exeFile.Exists ? exeFile : null;
        }

        /// <summary>
        /// Downloads and applies the target version; false when the exe manifest does not match its checksum.
        /// </summary>
        public async Task<bool> UpdateAsync(IWin32Window parent, IFileSource session, Action<UpdateProgressArg> callback, Action stateUpdate, CancellationTokenSource cts) {
            var installDir = _install.InstallDir;
            m.CreateDirectoryTree(installDir);

            // Load ExeManifest for local comparison
            var exeManifestDlUri = _toGameVersion.Manifest.Uri;
            var exeManifestFi = m.FileCombine(installDir, Path.GetFileName(exeManifestDlUri));
            var exeManifestJson = "";
            if (!exeManifestFi.Exists) {
                // The text is trimmed before it is saved and checked, so the stored file and the
                // checksum cover the same text.
                exeManifestJson = await session.DownloadStringAsync(exeManifestDlUri, cts.Token);
                exeManifestJson = exeManifestJson.Trim();
                await m.WriteStringFileAsync(exeManifestFi, exeManifestJson, cts.Token);
                exeManifestFi.Refresh();
            }
            if (exeManifestJson.ToCsum() != _toGameVersion.Manifest.Crc) {
                exeManifestJson = await session.DownloadStringAsync(exeManifestDlUri, cts.Token);
                exeManifestJson = exeManifestJson.Trim();
                await m.WriteStringFileAsync(exeManifestFi, exeManifestJson, cts.Token);
                exeManifestFi.Refresh();
            }
            // A mismatch here returns false before the save data is changed.
            if (exeManifestJson.ToCsum() != _toGameVersion.Manifest.Crc)
                return false;
            var exeManifest = JsonConvert.DeserializeObject<ExeManifest>(exeManifestJson);
            if (exeManifest == null)
                return false;
            var exeManifestMgr = new ExeManifestManager(exeManifest);

            // UpdateInProgress is saved before any game file is touched, so an interrupted update
            // leaves an install that IsInstallValid rejects.
            _install.SaveData.UpdateToVersionKey = _toGameVersion.VersionKey;
            _install.SaveData.UpdateInProgress = true;
            _install.SaveData.ExeName = exeManifest.Name;
            stateUpdate?.Invoke();
            await _install.Mgr.SaveManifestAsync(cts.Token);
            try {
                // Example: a manifest Folder of "abc" gives "vers/abc/Diff". Both the prepare and
                // the download steps get this source, and the install directory serves as both
                // directory arguments.
                var remoteSource = $"vers/{_install.RefGame.Manifest.Folder}/Diff";
                exeManifestMgr.OnUpdateProgress += callback;
                var updates = await exeManifestMgr.PrepareUpdateDir(session, remoteSource, installDir, installDir, cts.Token);
                // The download is skipped when PrepareUpdateDir reports nothing to update, but the
                // new version is still recorded and saved.
                if (updates.RequiresUpdate) await exeManifestMgr.DownloadUpdateAsync(
                    parent
                    , "gu"
                    , session
                    , _toGameVersion.Download
                    , remoteSource
                    , updates
                    , updates.DownloadTo
                    , cts);
                _install.UpdateVersion(_toGameVersion);
                await _install.Mgr.SaveManifestAsync(cts.Token);
                stateUpdate?.Invoke();
            } finally {
                // Removing the handler in finally means an exception from the download does not
                // leave the caller's callback attached to the manager.
                exeManifestMgr.OnUpdateProgress -= callback;
            }

            // success!
            return true;
        }
    }
}
