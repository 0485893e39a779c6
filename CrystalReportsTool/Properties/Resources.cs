using System.Drawing;

namespace CrystalReportsTool.Properties
{
    /// <summary>
    /// The control's images, embedded in the assembly as PNG files beside this class.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap folder => Load("folder.png");

        internal static Bitmap reporting => Load("reporting.png");

        private static Bitmap Load(string name)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("CrystalReportsTool.Properties." + name));
        }
    }
}
