/*
 * Every property builds a new 16 by 16 bitmap through Blank on each read, so two reads of the same
 * property never return the same object, and each caller owns the bitmap it gets.
 */
using System.Drawing;

namespace MoveGraphLibrary.Properties
{
    /// <summary>
    /// The images of the tuning forms' buttons. The art is missing: each image is a blank
    /// placeholder.
    /// </summary>
    public static class Resources
    {
        private static Bitmap Blank()
        {
            // A fresh bitmap each call, so disposing one image never affects another property or a
            // later read of the same one.
            return new Bitmap(16, 16);
        }

        public static Bitmap ArrowUp { get { return Blank(); } }
        public static Bitmap Basic { get { return Blank(); } }
        public static Bitmap DELETE { get { return Blank(); } }
        public static Bitmap FlipDrawingDirHor { get { return Blank(); } }
        public static Bitmap FlipDrawingDirVer { get { return Blank(); } }
        public static Bitmap FlipHorScale { get { return Blank(); } }
        public static Bitmap FlipHorTicks { get { return Blank(); } }
        public static Bitmap FlipVerTicks { get { return Blank(); } }
        public static Bitmap Font { get { return Blank(); } }
        public static Bitmap Logo { get { return Blank(); } }
        public static Bitmap Plus { get { return Blank(); } }
        public static Bitmap palette_ { get { return Blank(); } }
    }
}
