using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using zalvador.FileUtil;
using zalvador.JsonStructs;

namespace zalvador.Util
{
    /// <summary>
    /// The launcher's own update. The launcher folder on the file server holds
    /// manifest_active.txt (line 0: the manifest's name), that manifest and the files under
    /// "files". The update is built in a temp folder, with the manifest beside it, and applied by
    /// the update mode.
    /// </summary>
    public class UpdateTool
    {
        public const string REMOTE_FILES_FOLDER = "files";
        private const string UPDATE_FOLDER = "launcher_update";

        private readonly FileInfo _appExe;
        private readonly FileConnection _conn;
        private string _manifestText;
        private ExeManifestManager _mgr;
        private FileUpdates _updates;

        /// <summary>
        /// The folder the new launcher is put together in.
        /// </summary>
        public DirectoryInfo UpdateDir { get; private set; }

        /// <summary>
        /// The manifest, saved beside UpdateDir by Step4.
        /// </summary>
        public FileInfo ManifestFile { get; private set; }

        public UpdateTool(FileInfo appExe, FileConnection conn)
        {
            _appExe = appExe;
            _conn = conn;
        }

        public async Task Step1RetrieveManifestFromServerAsync(IWin32Window parent, CancellationToken ct)
        {
            using (var session = _conn.CreateSession())
            {
                session.Open();
                string active = await session.DownloadStringAsync(m.ACTIVE_MANIFEST_FILE, ct);
                string name = active.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                _manifestText = await session.DownloadStringAsync(name, ct);
            }
            var manifest = JsonConvert.DeserializeObject<ExeManifest>(_manifestText)
                ?? throw new LauncherException(LauncherErrorCode.InvalidManifest, $"Invalid launcher manifest on {_conn}");
            _mgr = new ExeManifestManager(manifest);
        }

        /// <summary>
        /// True when a file of the launcher's folder is missing or differs from the manifest.
        /// </summary>
        public async Task<bool> Step2AreLocalFilesOutOfDateAsync(CancellationToken ct) =>
            !await _mgr.ValidateFilesAsync(_appExe.Directory, ct);

        public async Task<bool> Step0CheckForUpdate(CancellationToken ct)
        {
            await Step1RetrieveManifestFromServerAsync(null, ct);
            return await Step2AreLocalFilesOutOfDateAsync(ct);
        }

        /// <summary>
        /// Seeds the update folder with the launcher's valid files and lists what is missing.
        /// </summary>
        public async Task Step3UpdateFileOutDirAsync(Action<UpdateProgressArg> callback, CancellationToken ct)
        {
            UpdateDir = m.CreateTempDir(UPDATE_FOLDER);
            _mgr.OnUpdateProgress += callback;
            try
            {
                using (var session = _conn.CreateSession())
                {
                    session.Open();
                    _updates = await _mgr.PrepareUpdateDir(session, null, _appExe.Directory, UpdateDir, ct);
                }
            }
            finally
            {
                _mgr.OnUpdateProgress -= callback;
            }
        }

        public async Task Step4DownloadUpdatedFilesAsync(Form parent, Action<UpdateProgressArg> callback, CancellationTokenSource cts)
        {
            _mgr.OnUpdateProgress += callback;
            try
            {
                using (var session = _conn.CreateSession())
                {
                    session.Open();
                    await _mgr.DownloadUpdateAsync(parent, "lu", session, REMOTE_FILES_FOLDER, null, _updates, UpdateDir, cts);
                }
            }
            finally
            {
                _mgr.OnUpdateProgress -= callback;
            }
            ManifestFile = m.FileCombine(UpdateDir.Parent, UPDATE_FOLDER + m.MANIFEST_EXT);
            await m.WriteStringFileAsync(ManifestFile, _manifestText, cts.Token);
        }
    }
}
