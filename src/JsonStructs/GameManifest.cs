using System;
using System.Collections.Generic;

namespace zalvador.JsonStructs
{
    /// <summary>
    /// One game of the catalogue and its versions by version key.
    /// </summary>
    public class GameManifest
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string ProductId { get; set; }
        public string RegKey { get; set; }
        public string Released { get; set; }
        public string ManualFile { get; set; }
        public string Folder { get; set; }
        public Dictionary<string, GameVersion> Versions { get; set; } = new Dictionary<string, GameVersion>();
    }

    public class GameVersion
    {
        public string GameCode { get; set; }
        public string VersionKey { get; set; }
        public string BuildId { get; set; }
        public long SortId { get; set; }
        public string DisplayVersion { get; set; }
        public DateTime Released { get; set; }
        /// <summary>
        /// The version's exe manifest.
        /// </summary>
        public ManifestLocation Manifest { get; set; }
        /// <summary>
        /// The folder that holds the version's files.
        /// </summary>
        public string Download { get; set; }

        public override string ToString() => $"{GameCode} {VersionKey}";

        public string ToOfficialVersion() => "Ver." + (string.IsNullOrWhiteSpace(DisplayVersion) ? VersionKey : DisplayVersion);
    }
}
