/*
 * Keeps the list of installations, each saved as one JSON manifest file in LocalInstallDir.
 * LoadManifestAsync rebuilds the list from those files and needs GameManager settings loaded
 * first. CreateInstallation adds an entry in memory only, and SaveManifestAsync writes every entry
 * back. Both of those assume LoadManifestAsync has already created the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using zalvador.JsonStructs;
using static zalvador.Util.m;

namespace zalvador.Util
{
    public class InstallManager
    {
        /// <summary>
        /// The last id handed out, shared by every InstallManager in the process.
        /// </summary>
        private static long _lastUniqueId;

        public DirectoryInfo LocalInstallDir { get; }

        public List<Installation>? Installs { get; private set; }

        public override string ToString() => $"Count={Installs?.Count}";

        public InstallManager(DirectoryInfo localInstallDir)
        {
            LocalInstallDir = localInstallDir;
        }

        public async Task LoadManifestAsync(GameManager gm, CancellationToken ct)
        {
            m.CreateDirectoryTree(LocalInstallDir);
            Installs = new List<Installation>();
            // Only .imanifest files are loaded. Unparsable files and installs whose version is
            // found neither in the catalogue nor in their archived manifest are skipped silently.
            foreach (var file in LocalInstallDir.GetFiles("*" + INSTALLATION_MANIFEST_EXT))
            {
                if (!file.Exists)
                    continue;
                // The read sits outside the try, so an I/O error here ends the whole load with an
                // exception.
                var str = await ReadStringFileAsync(file, ct);
                try
                {
                    var installationManifest = JsonConvert.DeserializeObject<InstallationManifest>(str);
                    if (installationManifest == null)
                        continue;
                    // GamesByCode is null until LoadSettings succeeds, so calling this first
                    // skips every install.
                    gm.GamesByCode!.TryGetValue(installationManifest.GameCode, out var game);

                    GameVersion? gameVersion = null;
                    game?.VersionsByKey.TryGetValue(installationManifest.VersionKey, out gameVersion);

                    var installation = new Installation(gm, this, game, gameVersion, installationManifest);
                    if (installation.RefVersion == null)
                        continue;
                    Installs!.Add(installation);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Ids are epoch milliseconds, bumped by one when equal to the last id: two calls in the
        /// same millisecond t give t and t+1. Only a value equal to the last id is bumped.
        /// </summary>
        static long GetNextUniqueId(DateTime basis)
        {
            var ms = m.ToEpochMilliseconds(basis);
            while (ms == _lastUniqueId)
            {
                ms += 1;
            }

            return _lastUniqueId = ms;
        }

        public Installation CreateInstallation(GameManager gm, GameVersion version)
        {
            var now = DateTime.UtcNow;

            InstallationManifest saveData = new InstallationManifest();
            saveData.Id = GetNextUniqueId(now);
            saveData.GameCode = version.Game.Manifest.Code;
            saveData.VersionKey = version.Version.VersionKey;
            saveData.InstallationDate = now.ToLocalTime();
            // Example: code ABC with id 1700000000000 gives the folder ABC_1700000000000.
            saveData.LocalFolder = $"{version.Game.Manifest.Code}_{saveData.Id}";
            // The whole game manifest is stored in the record as JSON, so the install carries the
            // manifest it was made from.
            saveData.GameManifestArchive = JsonConvert.SerializeObject(version.Game.Manifest);
            var result = new Installation(gm, this, version.Game, version, saveData);
            Installs!.Add(result);
            return result;
        }

        public async Task SaveManifestAsync(CancellationToken ct)
        {
            m.CreateDirectoryTree(LocalInstallDir);
            foreach (var install in Installs!)
            {
                // Each install overwrites the file named by its InstallationManifestFile; files of
                // installs no longer in the list are left on disk.
                var text = JsonConvert.SerializeObject(install.SaveData, Formatting.None);
                await WriteStringFileAsync(FileCombine(LocalInstallDir, install.SaveData.InstallationManifestFile), text, ct);
            }
        }
    }
}
