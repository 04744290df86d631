using Microsoft.Win32;
using zalvador.JsonStructs;
using static zalvador.Util.GlobalValues;

namespace zalvador.Util
{
    /// <summary>
    /// Reads and writes this game's values under its own HKCU subkey. Values are cached at
    /// construction, and writes happen only on change.
    /// </summary>
    public class GameRegistry
    {
        public RegistryKey Key { get; }

        private string? _license;
        private string? _purchaseDate;
        private string? _updateDate;
        private string? _licenseIp;
        private string? _launcherExe;

        public GameRegistry(GameManifest manifest)
        {
            // set/get these values from higher levels, not from registry interaction directly
            Key = OpenUserRegistryKey(manifest.RegKey);

            _license = GetKey("ライセンスキー", true);
            _purchaseDate = GetKey("PurchaseDate", true);
            _updateDate = GetKey("UpdateDate", true);

            _licenseIp = GetKey("ConnectIp", false);
            _launcherExe = GetKey("LauncherExe", false);

        }

        public string LicenseKey
        {
            get => _license;

            set => SetKey("ライセンスキー", ref _license, value, true);
        }

        public string PurchaseDate
        {
            get => _purchaseDate;

            set => SetKey("PurchaseDate", ref _purchaseDate, value, false);
        }
    
        public string UpdateDate
        {
            get => _updateDate;

            set => SetKey("UpdateDate", ref _updateDate, value, true);
        }

        public string LicenseIp
        {
            get => _licenseIp;

            set => SetKey("ConnectIp", ref _licenseIp, value, false);
        }

        public string LauncherExe
        {
            get => _launcherExe;

            set => SetKey("LauncherExe", ref _launcherExe, value, false);
        }

        private string GetKey(string subkey, bool allowOverride)
        {
            // reading back the key and do not "initialize" it if it does not exist
            return (string)Key.GetValue(subkey) ?? "";
        }

        /// <summary>
        /// allowOverride has no effect here. Setting null deletes the value, and deleting a value
        /// that is already absent does not throw.
        /// </summary>
        private void SetKey(string subkey, ref string oldValue, string newValue, bool allowOverride)
        {
            // no need to save out noop
            if (oldValue == newValue)
                return;
            // if new IS null, is delete/un-set
            if (newValue != null)
                Key.SetValue(subkey, newValue);
            else
                Key.DeleteValue(subkey, false);
            // save it so we don't redunancy save it out again
            oldValue = newValue;
        }
    }
}
