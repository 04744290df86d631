using System.Collections.Generic;

namespace zalvador.JsonStructs
{
    /// <summary>
    /// manifest/settings.manifest: where each game's manifest lies.
    /// </summary>
    public class SettingsManifest
    {
        public List<ManifestLocation> GameManifest { get; set; } = new List<ManifestLocation>();
    }

    /// <summary>
    /// A file on the file server with the checksum its text must have.
    /// </summary>
    public class ManifestLocation
    {
        public string Uri { get; set; }
        public long Crc { get; set; }
        public string ActiveVersionKey { get; set; }
    }
}
