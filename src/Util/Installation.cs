using zalvador.JsonStructs;
using System;
using System.IO;
using System.Windows.Forms;

namespace zalvador.Util
{
    public class Installation
    {
        public InstallManager Mgr { get; }

        public InstallationManifest SaveData { get; }
        public Game RefGame { get; }
        public GameVersion RefVersion { get; private set;  }
        public DirectoryInfo InstallDir { get; }

        public override string ToString() {
            return SaveData.GameCode + " " + SaveData.VersionKey;
        }

        public Installation(GameManager gmgr, InstallManager mgr, Game game, GameVersion version, InstallationManifest manifest)
        {
            Mgr = mgr;
            SaveData = manifest;

            GameManifest gm = game?.Manifest;
            if (gm == null) {
                try {
                    gm = Newtonsoft.Json.JsonConvert.DeserializeObject<GameManifest>(manifest.GameManifestArchive);
                }
                catch (Exception) {
                    // If this fails, we can't do anything about it.
                }
            }
            // Without a live game, a stand-alone Game is built from the archived manifest with an
            // empty third argument.
            RefGame = game ?? new Game(gmgr, gm, "");

            JsonStructs.GameVersion gv = version?.Version;
            if (gv == null) {
                if (!RefGame.Manifest.Versions.TryGetValue(SaveData.VersionKey, out gv))
                {
                    // This is pretty super unlikely
                    try {
                        // The archive may hold a version that the current manifest no longer
                        // lists, so it is checked as a second source.
                        gm = Newtonsoft.Json.JsonConvert.DeserializeObject<GameManifest>(manifest.GameManifestArchive);
                        if (gm != null)
                            gm.Versions.TryGetValue(SaveData.VersionKey, out gv);
                    }
                    catch (Exception) {
                        // If this fails, we can't do anything about it.
                    }
                }
                // When no version data can be found, construction stops here, so RefVersion and
                // InstallDir stay null for this instance.
                if (gv == null)
                    return;
            }
            RefVersion = version ?? new GameVersion(RefGame, gv);
            // Write the resolved version back into the game's manifest so later lookups by
            // VersionKey find it, even when it came from the archive.
            RefGame.Manifest.Versions[SaveData.VersionKey] = gv;
            InstallDir = m.DirCombine(mgr.LocalInstallDir, manifest.LocalFolder);
        }

        /// <summary>
        /// The archive is serialized before VersionKey changes, so it records the manifest that was
        /// current when this switch happened.
        /// </summary>
        public void UpdateVersion(JsonStructs.GameVersion toGameVersion)
        {
            // Save the game manifest as part of the installation, so old versions of the game manifest stay available.
            SaveData.GameManifestArchive = Newtonsoft.Json.JsonConvert.SerializeObject(RefGame.Manifest);
            // Complete the switch.
            SaveData.UpdateToVersionKey = "";
            SaveData.UpdateDate = DateTime.Now;
            SaveData.VersionKey = toGameVersion.VersionKey;
            SaveData.UpdateInProgress = false;
            RefVersion = new GameVersion(RefGame, toGameVersion);
        }
        /**
         * Fully uninstalls the game from its installation directory and removes the installation manifest. Deletes permanently.
         */
        public void Uninstall(IWin32Window parent, FileInfo exeFi) {
            // DirectoryInfo caches Exists, so it is refreshed before the check.
            InstallDir.Refresh();
            if (InstallDir.Exists) {
                // Delete the executable first, then the rest of the directory contents.
                if (exeFi != null) {
                    exeFi.Refresh();
                    if (exeFi.Exists)
                        exeFi.DeleteWithRetryIgnore(parent, true);
                }
                InstallDir.DeleteDirectoryContents(parent, true);
            }
            // The installation manifest file is removed even when the install directory is already
            // gone, so the record does not outlive the files.
            FileInfo manifestFi = m.FileCombine(Mgr.LocalInstallDir, SaveData.InstallationManifestFile);
            if (manifestFi.Exists)
                manifestFi.Delete();
        }

    }
}
