namespace zalvador.Properties
{
    using System.Configuration;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The main window's saved size, location and state.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public Size F1Size
        {
            get => (Size)this[nameof(F1Size)];
            set => this[nameof(F1Size)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public Point F1Location
        {
            get => (Point)this[nameof(F1Location)];
            set => this[nameof(F1Location)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("Normal")]
        public FormWindowState F1State
        {
            get => (FormWindowState)this[nameof(F1State)];
            set => this[nameof(F1State)] = value;
        }
    }
}
