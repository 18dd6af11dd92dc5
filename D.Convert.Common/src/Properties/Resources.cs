using System.Drawing;

namespace D.Convert.Common.Properties
{
    /// <summary>
    /// The library's images. The error dialog's picture is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap error_48 => new Bitmap(48, 48);
    }
}
