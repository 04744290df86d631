namespace zalvador.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Typed access to Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("zalvador.Properties.Resources", typeof(Resources).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap btn => (Bitmap)ResourceManager.GetObject("btn", Culture);

        internal static Bitmap bg1 => (Bitmap)ResourceManager.GetObject("bg1", Culture);

        internal static Bitmap purudaun_mark_1 => (Bitmap)ResourceManager.GetObject("purudaun_mark_1", Culture);
    }
}
