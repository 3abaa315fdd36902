using System;
using System.Threading;

namespace MoveGraphLibrary
{
    public static class Auxi_Common
    {
        // Ids start from the clock, so the ids of one run differ from the saved ids of another.
        private static long lastID = DateTime.Now.Ticks;

        // A new id on every read.
        public static long UniqueID
        {
            get { return Interlocked.Increment(ref lastID); }
        }

        public static string LogoText
        {
            get { return "MoveGraphLibrary: graphical objects that are moved and resized by the mouse"; }
        }

        // "C:\Programs\Viewer.exe" gives "Viewer.exe".
        public static string FileNameView(string path, NameView view)
        {
            return path.Substring(path.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        }

        public static double SumArray(double[] arr, bool bAbsolute)
        {
            double sum = 0.0;
            foreach (double d in arr)
            {
                sum += bAbsolute ? Math.Abs(d) : d;
            }
            return sum;
        }

        // The same angle in the range [0, 2π).
        public static double LimitedRadian(double angle)
        {
            angle %= 2 * Math.PI;
            return (angle < 0) ? angle + 2 * Math.PI : angle;
        }

        public static double ChangedRadianAngle(double angle, double delta)
        {
            return LimitedRadian(angle + delta);
        }

        // A text angle that does not show the text upside down: an angle between 90 and 270
        // degrees is turned by 180 degrees.
        public static double EasyToReadRadian(double angle)
        {
            angle = LimitedRadian(angle);
            if (Math.PI / 2 < angle && angle <= 3 * Math.PI / 2)
            {
                angle = LimitedRadian(angle - Math.PI);
            }
            return angle;
        }
    }
}
