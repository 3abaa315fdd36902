using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    public static class Auxi_Convert
    {
        // The formats offered for values and percents.
        public static string[] valueformats = new string[] { "F0", "F1", "F2", "F3" };
        public static string[] percentformats = new string[] { "F0", "F1", "F2" };

        public static string ClrToStr(Color clr, ColorStr view)
        {
            string str = clr.IsNamedColor ? clr.Name + "\n" : "";
            return str + "A = " + clr.A + "\nR = " + clr.R + "\nG = " + clr.G + "\nB = " + clr.B;
        }

        public static string FontInDetails(Font font)
        {
            return font.Name + ", " + font.SizeInPoints + " pt, " + font.Style;
        }

        public static double RadianToDegree(double angle)
        {
            return angle * 180 / Math.PI;
        }

        // The next items of the array, from i0, as written by the objects' IntoRegistry methods.
        public static Point ToPoint(string[] strs, int i0)
        {
            return new Point(Convert.ToInt32(strs[i0]), Convert.ToInt32(strs[i0 + 1]));
        }

        public static Size ToSize(string[] strs, int i0)
        {
            return new Size(Convert.ToInt32(strs[i0]), Convert.ToInt32(strs[i0 + 1]));
        }

        public static Rectangle ToRectangle(string[] strs, int i0)
        {
            return new Rectangle(ToPoint(strs, i0), ToSize(strs, i0 + 2));
        }

        // A, R, G, B.
        public static Color ToColor(string[] strs, int i0)
        {
            return Color.FromArgb(Convert.ToInt32(strs[i0]), Convert.ToInt32(strs[i0 + 1]),
                Convert.ToInt32(strs[i0 + 2]), Convert.ToInt32(strs[i0 + 3]));
        }

        // Name, size in points, style.
        public static Font ToFont(string[] strs, int i0)
        {
            return new Font(strs[i0], Convert.ToSingle(strs[i0 + 1]), (FontStyle)Convert.ToInt32(strs[i0 + 2]));
        }

        // A, R, G, B, width, dash style.
        public static Pen ToPen(string[] strs, int i0)
        {
            Pen pen = new Pen(ToColor(strs, i0), Convert.ToSingle(strs[i0 + 4]));
            pen.DashStyle = (DashStyle)Convert.ToInt32(strs[i0 + 5]);
            return pen;
        }

        // Reads a number typed by the user; with bShowMessage, a wrong text is told in a message
        // that names the value.
        public static bool GetDouble(string text, string name, out double val, bool bShowMessage)
        {
            if (double.TryParse(text, out val))
            {
                return true;
            }
            if (bShowMessage)
            {
                MessageBox.Show("\"" + text + "\" is not a number", name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return false;
        }
    }
}
