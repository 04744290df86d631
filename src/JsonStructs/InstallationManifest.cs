/*
 * Holds one install's state as settable properties that Newtonsoft.Json reads and writes. This
 * includes the installed VersionKey, the UpdateToVersionKey with its UpdateInProgress flag, and
 * the install, update and last-played dates.
 */
using System;
using Newtonsoft.Json;
using zalvador.Util;

namespace zalvador.JsonStructs
{
    /// <summary>
    /// One local install, saved as "&lt;LocalFolder&gt;.imanifest" beside its folder.
    /// </summary>
    public class InstallationManifest
    {
        public long Id { get; set; }
        public string GameCode { get; set; }
        public string VersionKey { get; set; }
        public string UpdateToVersionKey { get; set; }
        public bool UpdateInProgress { get; set; }
        public string LocalFolder { get; set; }
        public string ExeName { get; set; }
        public string GameManifestArchive { get; set; }
        public DateTime InstallationDate { get; set; }
        public DateTime UpdateDate { get; set; }
        public DateTime LastPlayedDate { get; set; }

        /// <summary>
        /// Computed from LocalFolder on each read and kept out of the JSON, so it follows the
        /// folder and a saved file never holds a stale path.
        /// </summary>
        [JsonIgnore]
        public string InstallationManifestFile => LocalFolder + m.INSTALLATION_MANIFEST_EXT;
    }
}
