using System.Drawing;

namespace Lorlarex.Win.Properties
{
    /// <summary>
    /// The pictures of the dialogs. The first commit holds none of them, so each is a blank
    /// placeholder of the size it is shown at.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap pattern => Blank(16, 16);
        internal static Bitmap hor_line => Blank(16, 2);
        internal static Bitmap _2 => Blank(16, 16);
        internal static Bitmap Eksportss => Blank(16, 16);
        internal static Bitmap Lorlarex => Blank(32, 32);
        internal static Bitmap Newstorage => Blank(32, 32);
        internal static Bitmap Dokparskats_big => Blank(32, 32);
        internal static Bitmap JaunsDarbinieks => Blank(32, 32);
        internal static Bitmap Partneri_big => Blank(32, 32);
        internal static Bitmap Connections3 => Blank(32, 32);
        internal static Bitmap Iestatijumi_big => Blank(32, 32);

        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }
    }
}
