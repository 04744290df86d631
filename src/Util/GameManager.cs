/*
 * Loads the remote settings manifest and each game manifest it lists, caching the text in
 * LocalManifestDir and reusing a cached copy while its checksum matches the published one.
 * LoadSettings must run first: Games and GamesByCode stay null until it succeeds, and
 * IsUpgradeAvailable dereferences GamesByCode unchecked. Each game's versions are ordered by
 * descending SortId, so index 0 is the default recommendation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using zalvador.FileUtil;
using zalvador.JsonStructs;
using static zalvador.Util.m;
using static zalvador.Util.GlobalValues;


namespace zalvador.Util
{
    public class GameManager
    {
        public SettingsManifest? Settings { get; private set; }
        public List<Game>? Games { get; private set; }
        public Dictionary<string, Game>? GamesByCode { get; private set; }

        public DirectoryInfo LocalManifestDir { get; }
        public string RemoteManifestFolder { get; }


        public GameManager(DirectoryInfo localManifestDir, string remoteManifestFolder)
        {
            LocalManifestDir = localManifestDir;
            m.CreateDirectoryTree(localManifestDir);
            RemoteManifestFolder = remoteManifestFolder;
        }

        /// <summary>
        /// The recommendation is the version whose BuildId equals the game's active version key,
        /// else the first listed. It is returned when its VersionKey differs from the given one,
        /// otherwise null; unknown games and games without versions also give null.
        /// </summary>
        public JsonStructs.GameVersion? IsUpgradeAvailable(JsonStructs.GameVersion version)
        {
            if (!GamesByCode!.TryGetValue(version.GameCode, out var game))
                return null;
            if (game.Versions.Count == 0)
                return null;
            var gameVersion = game.Versions[0];
            if (!string.IsNullOrWhiteSpace(game.ActiveVersionKey))
            {
                gameVersion = game.Versions.FirstOrDefault(v => v.Version.BuildId == game.ActiveVersionKey) ?? gameVersion;
            }

            // upgrade recommended otherwise
            if (gameVersion.Version.VersionKey != version.VersionKey)
                return gameVersion.Version;

            return null;
        }

        public async Task LoadSettings(IFileSource session, CancellationToken ct)
        {
            if (!testMode)
            {
                var settingsCrcPath = NetCombine(RemoteManifestFolder, SETTINGS_CRC_FILE);
                // If the published checksum can't be read as a number, Settings and the game lists
                // keep their previous values.
                if (!long.TryParse(await session.DownloadStringAsync(settingsCrcPath, ct), out var crc))
                    return;
                Settings = JsonConvert.DeserializeObject<SettingsManifest>(await GetOrDownloadFileAsync(session, NetCombine(RemoteManifestFolder, SETTINGS_MANIFEST_FILE), SETTINGS_CRC_FILE, crc, ct));
            }
            else
            {
                var settingsCrcPath = NetCombine(RemoteManifestFolder, SETTINGS_TEST_CRC_FILE);
                if (!long.TryParse(await session.DownloadStringAsync(settingsCrcPath, ct), out var crc))
                    return;
                Settings = JsonConvert.DeserializeObject<SettingsManifest>(await GetOrDownloadFileAsync(session, NetCombine(RemoteManifestFolder, SETTINGS_TEST_MANIFEST_FILE), SETTINGS_TEST_CRC_FILE, crc, ct));
            }

            if (Settings == null)
                return;

            // The lists are rebuilt on every call, so a reload drops games that are no longer
            // listed.
            Games = new List<Game>();
            GamesByCode = new Dictionary<string, Game>();
            foreach (var downloadLocation in Settings.GameManifest)
            {
                var gm = JsonConvert.DeserializeObject<GameManifest>(await GetOrDownloadFileAsync(session, downloadLocation.Uri, Path.GetFileName(downloadLocation.Uri), downloadLocation.Crc, ct));
                // A mismatched or empty manifest comes back as an empty string, which Json.NET
                // deserializes to null, so that game is skipped.
                if (gm == null)
                    continue;
                var game = new Game(this, gm, downloadLocation.ActiveVersionKey);
                Games.Add(game);
                // Dictionary.Add throws on a repeated game code or version key, which aborts the
                // rest of the load.
                GamesByCode.Add(game.Code, game);
                foreach (var gameVersion in gm.Versions.Values.OrderByDescending(v => v.SortId))
                {
                    var item = new GameVersion(game, gameVersion);
                    game.Versions.Add(item);
                    game.VersionsByKey.Add(item.Version.VersionKey, item);
                }
            }
        }


        /// <summary>
        /// get the settings or game manifest from local, or if not present, download from source and place in local
        /// </summary>
        public async Task<string> GetOrDownloadFileAsync(IFileSource session, string sourceUri, string filename, long crc, CancellationToken ct)
        {
            // The cache file is named by the filename argument; for game manifests that is the
            // last segment of their URI.
            var lfi = FileCombine(LocalManifestDir, filename);
            if (lfi.Exists)
            {
                var locallyCachedFileText = await ReadStringFileAsync(lfi, ct);
                var diskCrc = m.ToCsum(locallyCachedFileText);
                if (diskCrc == crc)
                {
                    return locallyCachedFileText;
                }
            }

            var fileText = await session.DownloadStringAsync(sourceUri, ct);
            var rcrc = m.ToCsum(fileText);
            // The download is cached even when its checksum differs, so the next call compares it
            // again and downloads anew.
            await WriteStringFileAsync(lfi, fileText, ct);
            if (rcrc == crc)
                return fileText;

            // A checksum mismatch yields an empty string rather than the unverified text.
            return "";
        }
    }
}
