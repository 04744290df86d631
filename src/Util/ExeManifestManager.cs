/*
 * Compares the files listed in an ExeManifest against local folders and brings an update folder up
 * to date from a remote IFileSource. PrepareUpdateDir is the first phase: it checks each manifest
 * file in the update folder, seeds a bad copy from the local folder, and records a FileUpdate,
 * with a patch path when a matching delta exists on the source. DownloadUpdateAsync is the second
 * phase and consumes that FileUpdates list. It patches the copy already in the update folder, or
 * downloads the whole file when there is no patch or patching throws.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using PleOps.XdeltaSharp;
using PleOps.XdeltaSharp.Decoder;
using zalvador.FileUtil;
using zalvador.JsonStructs;
using static zalvador.Util.m;

namespace zalvador.Util
{
    public class ExeManifestManager
    {
        /// <summary>
        /// Every check and update walks the Contents of this manifest, which is fixed at
        /// construction.
        /// </summary>
        private readonly ExeManifest _manifest;

        /// <summary>
        /// The delegate value is captured into UpdateProgressArg when a phase starts, so a handler
        /// added mid-phase only sees the direct invocations in DownloadUpdateAsync.
        /// </summary>
        public event Action<UpdateProgressArg>? OnUpdateProgress;

        public override string ToString() => $"{_manifest}";


        public ExeManifestManager(ExeManifest manifest)
        {
            _manifest = manifest;
        }

        /// <summary>
        /// Stops at the first listed file that is missing or whose checksum differs, so true means
        /// every file exists and matches; an empty manifest yields true. Matching files lose their
        /// Archive attribute as a side effect.
        /// </summary>
        public async Task<bool> ValidateFilesAsync(DirectoryInfo sourceDirectory, CancellationToken ct)
        {
            foreach (var walkFile in _manifest.Contents.WalkFiles())
            {
                var check = await IsFileValidAsync(walkFile, sourceDirectory, ct);
                if (!check.Valid)
                    return false;
            }

            return true;
        }

        private static async Task<FileCheckResult> IsFileValidAsync(WalkFile wf, DirectoryInfo baseDirectory, CancellationToken ct)
        {
            // The path is checked before hashing, so a manifest entry resolving outside the folder
            // throws InvalidDataException rather than giving an invalid result.
            return await IsFileValidAsync(WithinDirectory(wf.ToFileInfo(baseDirectory), baseDirectory), wf.File.Crc, ct);
        }

        private static FileInfo WithinDirectory(FileInfo fi, DirectoryInfo baseDirectory)
        {
            // The separator is trimmed and re-added so the prefix test matches whole folder names:
            // with base C:\Game, a file in C:\Game2 fails because C:\Game\ is not its prefix. Case
            // is ignored.
            var basePath = Path.GetFullPath(baseDirectory.FullName).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!Path.GetFullPath(fi.FullName).StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new InvalidDataException($"Manifest file path lies outside {baseDirectory.FullName}: {fi.FullName}");
            return fi;
        }

        /// <summary>
        /// Only an existing file gets a checksum; for a missing file Crc stays 0 and Valid stays
        /// false, which PrepareUpdateDir reads as no source to patch from.
        /// </summary>
        private static async Task<FileCheckResult> IsFileValidAsync(FileInfo fi, long crc, CancellationToken ct)
        {
            var res = new FileCheckResult();
            res.File = fi;
            res.Exists = fi.Exists;
            if (res.Exists)
            {
                res.Crc = await fi.ToCsumAsync(ct);
                res.Valid = crc == res.Crc;
                // On a match the Archive flag is cleared; a mismatched file keeps its attributes
                // as they were.
                if (res.Valid && fi.Attributes.HasFlag(FileAttributes.Archive))
                {
                    fi.Attributes &= ~FileAttributes.Archive;
                }
            }

            return res;
        }

        public async Task<FileUpdates> PrepareUpdateDir(IFileSource session, string diffFolder, DirectoryInfo localDirectory, DirectoryInfo updateDir, CancellationToken ct)
        {
            // Set 1 has FileCount as its total, so SetFile is given a count of files handled;
            // constructing the arg already reports 0%.
            var upa = new UpdateProgressArg(1, _manifest.FileCount, OnUpdateProgress);
            int fileCount = 0;
            // The full paths are compared ordinally and case-sensitively; when both name the same
            // folder, a bad file stays in place until a patch or full download replaces it.
            bool updateDirDiffersFromLocalDir = !string.Equals(localDirectory.FullName, updateDir.FullName);
            bool hasDiffFolder = !string.IsNullOrWhiteSpace(diffFolder);
            m.CreateDirectoryTree(updateDir);

            var toUpdate = new FileUpdates(this, updateDir);

            foreach (var wf in _manifest.Contents.WalkFiles())
            {
                // Progress for this phase counts files, not bytes, because the total given to
                // UpdateProgressArg is the manifest's FileCount.
                upa.SetFile(null, fileCount++);
                // The 1 ms delay yields between files and lets a cancel on ct end the loop with
                // TaskCanceledException.
                await Task.Delay(1, ct);
                var f = wf.File;

                var updateFi = await IsFileValidAsync(wf, updateDir, ct);
                if (updateFi.Valid)
                {
                    // just clear the archive attribute
                    if (updateFi.File.Attributes.HasFlag(FileAttributes.Archive))
                    {
                        updateFi.File.Attributes &= ~FileAttributes.Archive;
                    }
                }
                else
                {
                    // In a separate update folder, a bad copy is deleted and replaced by the local
                    // copy if that one matches the manifest; otherwise nothing remains there and
                    // the file has no patch source.
                    if (updateDirDiffersFromLocalDir)
                    {
                        if (updateFi.Exists)
                            updateFi.File.Delete();

                        // The local path is checked against the local folder, so an escaping entry
                        // throws here as well.
                        var localFi = await IsFileValidAsync(WithinDirectory(wf.ToFileInfo(localDirectory), localDirectory), f.Crc, ct);
                        if (localFi.Valid)
                        {
                            m.CreateDirectoryTree(updateFi.File.Directory);
                            localFi.File.CopyTo(updateFi.File.FullName, true);
                        }
                        // The stale checksum no longer describes the update copy, so no patch is
                        // looked up from it.
                        updateFi.Crc = localFi.Valid ? localFi.Crc : 0;
                    }

                    FileSourceInfo? diffInfo = null;
                    string altPath = "";
                    // A patch is looked for only with a diff folder, a target size strictly
                    // between MINIMUM_DELTA_SIZE and MAXIMUM_DELTA_SIZE, and a nonzero checksum of
                    // the current copy to name the patch's source side.
                    if (hasDiffFolder && (wf.File.Size > MINIMUM_DELTA_SIZE) && (wf.File.Size < MAXIMUM_DELTA_SIZE) && (updateFi.Crc != 0))
                    {
                        string diffName = BuildDiffFileName(Path.GetFileNameWithoutExtension(updateFi.File.Name), Path.GetExtension(updateFi.File.Name), updateFi.Crc, wf.File.Crc);
                        // The patch sits under the diff folder in the file's own subfolder, named
                        // by BuildDiffFileName from the current and the wanted checksum.
                        altPath = NetCombine(diffFolder, wf.Folder, diffName);
                        if (session.FileExists(altPath))
                        {
                            diffInfo = session.GetFileInfo(altPath);
                        }
                        else
                        {
                            // Reset so the FileUpdate records no patch and its size falls back to
                            // the whole file.
                            altPath = null;
                        }
                    }
                    // Without a patch the size passed is 0, which FileUpdate turns into the
                    // manifest size; with one it is the patch length, so FileUpdates.Size totals
                    // the bytes to fetch.
                    toUpdate.Add(new FileUpdate(wf, updateFi.File, altPath, diffInfo?.Length ?? 0));
                }
            }

            // Final report for set 1 at 100%, or 0% when FileCount is 0.
            upa.SetFile(null, _manifest.FileCount);
            return toUpdate;
        }

        /// <summary>
        /// Example: name app, ext .exe, from 123, to 456 gives app_123_456.exe; Path.GetExtension
        /// already supplies the dot.
        /// </summary>
        public static string? BuildDiffFileName(string nameWithoutExt, string ext, long fromCrc, long toCrc)
        {
            return $"{nameWithoutExt}_{fromCrc}_{toCrc}{ext}";
        }

        public async Task<bool> DownloadUpdateAsync(System.Windows.Forms.IWin32Window? parent, string tempDir, IFileSource session, string? remotePath, string? remoteDiffPath, FileUpdates fu, DirectoryInfo updateDir, CancellationTokenSource cts)
        {
            // Set 2 totals fu.Size in bytes, matching the DownloadSize values added to
            // totalProcessed after each file.
            var upa = new UpdateProgressArg(2, fu.Size, OnUpdateProgress);
            var ct = cts.Token;
            long totalProcessed = 0;
            m.CreateDirectoryTree(updateDir);

            // low stress check for space. arbitrarily picked 10% buffer, make sure we have it!
            string tempDrive = Path.GetPathRoot(TempPath);
            string updateDrive = Path.GetPathRoot(updateDir.FullName);
            // Example: 1,000,000 bytes to fetch gives need 1,100,000, and 2,200,000 is asked of a
            // drive that holds both the temp and the update folder.
            long need = (long)(fu.Size * 1.1);
            if (tempDrive == updateDrive)
            {
                // temp download data and the updated files share the drive, so both must fit
                if (FreeSpaceCheck(parent, updateDir.FullName, need*2) == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Cancelling the shared source before throwing also stops any other work on
                    // cts.Token.
                    cts.Cancel();
                    ct.ThrowIfCancellationRequested();
                }
            }
            else
            {
                if (FreeSpaceCheck(parent, updateDir.FullName, need) == System.Windows.Forms.DialogResult.Cancel)
                {
                    cts.Cancel();
                    ct.ThrowIfCancellationRequested();
                }
                if (FreeSpaceCheck(parent, TempPath, need) == System.Windows.Forms.DialogResult.Cancel)
                {
                    cts.Cancel();
                    ct.ThrowIfCancellationRequested();
                }
            }

            // Patch files go into a per-update temp folder, which is deleted at the end, also on a
            // cancel or failure, with errors ignored.
            var tempDownloadDir = CreateTempDir(tempDir);
            try
            {
                foreach (var f in fu.Files)
                {
                    await Task.Delay(1, ct);
                    // A nonempty AltDownloadFile marks a patch that PrepareUpdateDir found on the
                    // source.
                    bool isDiffUpdate = !string.IsNullOrWhiteSpace(f.AltDownloadFile);
                    if (isDiffUpdate)
                    {
                        try
                        {
                            // The remote file info is read for its LastWriteTime, which is later
                            // stamped onto the patched file.
                            var from = NetCombine(remotePath, f.DownloadPathName);
                            var rfi = session.GetFileInfo(from);
                            var altFrom = f.AltDownloadFile!;
                            var diff = FileCombine(tempDownloadDir, Path.GetFileName(f.AltDownloadFile));

                            diff.Directory!.Create();
                            if (ct.IsCancellationRequested)
                            {
                                cts.Cancel();
                                ct.ThrowIfCancellationRequested();
                            }
                            // SetFile reports through the captured callback and the direct Invoke
                            // reports again, so a subscriber present from the start sees each file
                            // twice.
                            upa.SetFile(f, totalProcessed);
                            OnUpdateProgress?.Invoke(upa);


                            // A Cancel result from RetrySectionAsync ends the whole update by
                            // cancelling cts.
                            if (RetryQueryResult.Cancel == await RetrySectionAsync(parent, async () =>
                            {
                                var dlr = session.GetFileAsync(altFrom, diff.Directory, cts.Token);
                                // The download is polled every millisecond until done or
                                // cancelled; an error it carries is rethrown so the retry section
                                // sees it.
                                while (!dlr.IsDone && !cts.IsCancellationRequested)
                                {
                                    await Task.Delay(1, cts.Token);
                                }

                                if (null != dlr.Exception)
                                    throw dlr.Exception;
                            }))
                            {
                                cts.Cancel();
                                ct.ThrowIfCancellationRequested();
                            }


                            {
                                // The file to patch is the copy PrepareUpdateDir left in the
                                // update folder, since the patch was chosen by that copy's
                                // checksum.
                                var to = WithinDirectory(FileCombine(updateDir, f.DownloadPathName), updateDir);
                                m.CreateDirectoryTree(to.Directory);
                                // The patched file goes into this update's temp folder, which is
                                // deleted at the end, so no applied or failed patch leaves it behind.
                                var patched = FileCombine(tempDownloadDir, Path.GetRandomFileName());
                                // Decoding writes into ms and then into the temp file, and the
                                // target is overwritten only afterwards, so a patch that throws
                                // leaves it untouched for the full download.
                                using (var ms = new VcdStream((int)f.File.Size))
                                using (var input = await VcdStream.CreateAsync(to, ct))
                                using (var patch = await VcdStream.CreateAsync(diff, ct))
                                {
                                    var decoder = new Decoder(input, patch, ms);
                                    await decoder.Run(ct);
                                    await ms.WriteToAsync(patched, ct);
                                }

                                patched.CopyTo(to.FullName, true);
                                to.Attributes &= ~FileAttributes.Archive;
                                // The patched file takes the remote file's write time; the
                                // full-download branch does not set it here.
                                File.SetLastWriteTime(to.FullName, rfi.LastWriteTime);

                                // Here DownloadSize is the patch length, which is how fu.Size
                                // counted this file.
                                totalProcessed += f.DownloadSize;
                            }
                        }
                        catch (TaskCanceledException)
                        {
                            // A TaskCanceledException, as thrown by the cancelled delays, is
                            // rethrown rather than triggering the full-download fallback.
                            throw;
                        }
                        catch (Exception)
                        {
                            // something went wrong applying a diff, give up before failure and try again the hard way
                            isDiffUpdate = false;
                        }
                    }

                    // if we aren't a diff update, or diff update failed, do the whole file
                    if (!isDiffUpdate)
                    {
                        // GetFileAsync is given the target's folder, not its file name, as the
                        // destination.
                        var from = NetCombine(remotePath, f.DownloadPathName);
                        var to = WithinDirectory(FileCombine(updateDir, f.DownloadPathName), updateDir);
                        m.CreateDirectoryTree(to.Directory);

                        if (ct.IsCancellationRequested)
                            ct.ThrowIfCancellationRequested();

                        upa.SetFile(f, totalProcessed);
                        OnUpdateProgress?.Invoke(upa);

                        if (RetryQueryResult.Cancel == await RetrySectionAsync(parent, async () =>
                        {
                            var dlr = session.GetFileAsync(from, to.Directory!, cts.Token);
                            while (!dlr.IsDone && !cts.IsCancellationRequested)
                            {
                                await Task.Delay(1, cts.Token);
                            }

                            if (null != dlr.Exception)
                                throw dlr.Exception;
                        }))
                        {
                            cts.Cancel();
                            ct.ThrowIfCancellationRequested();
                        }

                        // Archive is cleared after a full download just as after a patch.
                        to.Attributes &= ~FileAttributes.Archive;

                        totalProcessed += f.DownloadSize;
                    }
                }
            }
            finally
            {
                // wipe out the temp download directory of this update
                try
                {
                    // The recursive delete removes downloaded patches and patched outputs; a
                    // failed delete is ignored so it can't replace the update's own result or
                    // exception.
                    tempDownloadDir.Delete(true);
                }
                catch (Exception)
                {
                }
            }
            // Final report for set 2; totalProcessed equals fu.Size once every file has been
            // handled, because each file adds its DownloadSize exactly once.
            upa.SetFile(null, totalProcessed);

            // Reaching here returns true; cancellation and unhandled errors leave by exception
            // instead.
            return true;
        }
    }
}
