/*
 * Writes drawing values (points, sizes, rectangles, colours, fonts and pens) to a binary stream
 * and reads them back. Each Read_ method takes the fields in the same order as its Write_ pair, so
 * values must be read back in the sequence they were written. Rectangles are stored as a point,
 * then a size; pens as a colour, width and dash style.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace MoveGraphLibrary
{
    public static class Auxi_IO
    {
        public static void Write_Point(BinaryWriter bw, Point pt)
        {
            bw.Write(pt.X);
            bw.Write(pt.Y);
        }

        public static Point Read_Point(BinaryReader br)
        {
            return new Point(br.ReadInt32(), br.ReadInt32());
        }

        public static void Write_Size(BinaryWriter bw, Size size)
        {
            bw.Write(size.Width);
            bw.Write(size.Height);
        }

        public static Size Read_Size(BinaryReader br)
        {
            return new Size(br.ReadInt32(), br.ReadInt32());
        }

        public static void Write_Rectangle(BinaryWriter bw, Rectangle rc)
        {
            Write_Point(bw, rc.Location);
            Write_Size(bw, rc.Size);
        }

        public static Rectangle Read_Rectangle(BinaryReader br)
        {
            return new Rectangle(Read_Point(br), Read_Size(br));
        }

        public static void Write_Color(BinaryWriter bw, Color clr)
        {
            // The colour is stored as one 32-bit ARGB integer, so alpha is kept along with R, G
            // and B.
            bw.Write(clr.ToArgb());
        }

        public static Color Read_Color(BinaryReader br)
        {
            return Color.FromArgb(br.ReadInt32());
        }

        public static void Write_Font(BinaryWriter bw, Font font)
        {
            bw.Write(font.Name);
            // The size is written in points, and the Font constructor in Read_Font takes it back
            // in points.
            bw.Write(font.SizeInPoints);
            bw.Write((int)font.Style);
        }

        public static Font Read_Font(BinaryReader br)
        {
            // C# evaluates arguments left to right, so name, size and style are read in their
            // written order.
            return new Font(br.ReadString(), br.ReadSingle(), (FontStyle)br.ReadInt32());
        }

        public static void Write_Pen(BinaryWriter bw, Pen pen)
        {
            Write_Color(bw, pen.Color);
            bw.Write(pen.Width);
            bw.Write((int)pen.DashStyle);
        }

        public static Pen Read_Pen(BinaryReader br)
        {
            Pen pen = new Pen(Read_Color(br), br.ReadSingle());
            pen.DashStyle = (DashStyle)br.ReadInt32();
            return pen;
        }
    }
}
