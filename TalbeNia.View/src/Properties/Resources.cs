/*
 * Serves the window's images from code instead of stored files. Every property builds a new object
 * on each read, so each caller gets and owns its own bitmap, and the two icons both return the
 * system application icon.
 */
using System.Drawing;

namespace TalbeNia.View.Properties
{
    /// <summary>
    /// The window's images and icons. Each image is a blank placeholder,
    /// and the link-status images are dots of their colour.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap QuavilorLogoSimple { get { return Blank(120, 40); } }
        internal static Bitmap traneas_logo { get { return Blank(120, 40); } }
        internal static Bitmap Status_Blue { get { return Dot(Color.RoyalBlue); } }
        internal static Bitmap Status_Gray { get { return Dot(Color.Gray); } }
        internal static Bitmap Status_Green { get { return Dot(Color.LimeGreen); } }
        internal static Bitmap Status_Red { get { return Dot(Color.Red); } }
        internal static Bitmap Status_Yellow { get { return Dot(Color.Gold); } }
        internal static Bitmap StatusPanelControlEnabled { get { return Blank(16, 16); } }
        internal static Bitmap AutoZoom { get { return Blank(32, 32); } }
        internal static Bitmap Tracking { get { return Blank(32, 32); } }
        internal static Bitmap Uart { get { return Blank(32, 32); } }
        internal static Bitmap RawdataViewer { get { return Blank(32, 32); } }
        internal static Bitmap Setting { get { return Blank(32, 32); } }
        internal static Bitmap RunTestResult { get { return Blank(32, 32); } }
        internal static Bitmap Controller { get { return Blank(32, 32); } }
        internal static Icon IndoorOptionIcon { get { return SystemIcons.Application; } }
        internal static Icon TalbeNia { get { return SystemIcons.Application; } }

        /// <summary>
        /// A new Bitmap defaults to 32-bit ARGB with all pixels zero, i.e. fully transparent, so
        /// these show as empty areas of the given size.
        /// </summary>
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        /// <summary>
        /// Draws a 12-pixel circle inset 2 pixels on every side of a transparent 16x16 image. The
        /// Graphics and brush are disposed here, while the bitmap goes to the caller.
        /// </summary>
        private static Bitmap Dot(Color color)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Brush brush = new SolidBrush(color))
                g.FillEllipse(brush, 2, 2, 12, 12);
            return bitmap;
        }
    }
}
