/*
 * Runs the launcher's self-update mode. A command line beginning with CODE builds a tool for an
 * exe, a manifest file and a source directory, and hands it to ApplyUpdateForm. ValidateAsync must
 * run before Apply, because it reads the manifest into _manifest, which Apply then walks to copy
 * every listed file from one directory to another, overwriting existing copies.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using zalvador.JsonStructs;
using zalvador.Ui;
using System.Threading.Tasks;
using System.Threading;

namespace zalvador.Util {
    public class SelfUpdateTool {
        /// <summary>
        /// self update mode
        /// </summary>
        public const string CODE = "update";

        /// <summary>
        /// Both stay null until ValidateAsync has read the manifest, and Apply reads _manifest, so
        /// validation has to come first.
        /// </summary>
        ExeManifest _manifest;
        ExeManifestManager _mgr;

        /// <summary>
        /// To be updated
        /// </summary>
        public FileInfo ExeToUpdate { get; }

        /// <summary>
        /// Manifest with file list
        /// </summary>
        public FileInfo Manifest { get; }

        /// <summary>
        /// Directory source of updates
        /// </summary>
        public DirectoryInfo UpdateFromDir { get; }

        /// <summary>
        /// Returns true only when args[0] equals CODE, and only after Application.Run returns,
        /// which is when the form closes; any other mode gives false. An empty array, or fewer than
        /// four entries in update mode, throws, which prints the message and exits the process with
        /// -1.
        /// </summary>
        public static bool ExecuteCommandLine(string[] args) {
            try {
                var mode = args[0];
                if (mode == CODE) {
                    Application.Run(new ApplyUpdateForm(
                        new SelfUpdateTool(
                            new FileInfo(args[1])
                            , new FileInfo(args[2])
                            , new DirectoryInfo(args[3]))));
                    return true;
                }
            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
                Environment.Exit(-1);
            }
            return false;
        }
        
        /// <param name="exeToUpdate">Find and overwrite exe file</param>
        /// <param name="manifest">Contains list of files to be updated</param>
        /// <param name="updateFromDir">directory used as the source of the update</param>
        SelfUpdateTool(FileInfo exeToUpdate, FileInfo manifest, DirectoryInfo updateFromDir) {
            ExeToUpdate = exeToUpdate;
            Manifest = manifest;
            UpdateFromDir = updateFromDir;
        }

        /// <summary>
        /// The checks run in a fixed order and each throws a LauncherException with its own code:
        /// exe directory, manifest file, source directory, then manifest contents. For example, a
        /// missing manifest beside an existing source directory reports MissingManifest. The result
        /// comes from checking UpdateFromDir against the manifest.
        /// </summary>
        public async Task<bool> ValidateAsync(CancellationToken ct) {
            if (ExeToUpdate.Directory == null || !ExeToUpdate.Directory.Exists)
                throw new LauncherException(LauncherErrorCode.MissingToDir, $"Missing exe directory {ExeToUpdate.Directory}");
            if (!Manifest.Exists)
                throw new LauncherException(LauncherErrorCode.MissingManifest, $"Missing manifest {Manifest}");
            if (!UpdateFromDir.Exists)
                throw new LauncherException(LauncherErrorCode.MissingFromDir, $"Missing update directory {UpdateFromDir}");
            _manifest = JsonConvert.DeserializeObject<ExeManifest>(await m.ReadStringFileAsync(Manifest, ct));
            if(_manifest == null)
                throw new LauncherException(LauncherErrorCode.InvalidManifest, $"Invalid contents {Manifest}");
            _mgr = new ExeManifestManager(_manifest);
            return await _mgr.ValidateFilesAsync(UpdateFromDir, ct);
        }

        /// <summary>
        /// The directories come from the arguments, not from ExeToUpdate or UpdateFromDir. Each
        /// file's target directory tree is created before CopyTo, which would otherwise fail on a
        /// new subfolder. A RetryQueryResult.Cancel result ends the program with SelfUpdateCancel.
        /// </summary>
        public void Apply(Form parent, DirectoryInfo toDir, DirectoryInfo fromDir) {
            if (m.RetrySection(parent, () => {
                foreach (var walkFile in _manifest.Contents.WalkFiles()) {
                    var fromFi = walkFile.ToFileInfo(fromDir);
                    var toFi = walkFile.ToFileInfo(toDir);
                    var toDi = toFi.Directory;
                    if (toDi != null)
                        m.CreateDirectoryTree(toDi);
                    fromFi.CopyTo(toFi.FullName, true);
                }
            }) == RetryQueryResult.Cancel)
                Program.Exit(ReturnCodes.SelfUpdateCancel);
        }

    }
}
