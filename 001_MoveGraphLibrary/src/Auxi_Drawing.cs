using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    public static class Auxi_Drawing
    {
        // Draws the text so that its basis point stands at pt, turned around pt by angle degrees
        // counterclockwise.
        public static void DrawText(Graphics grfx, string text, Font font, double angle, Color color, Point pt, TextBasis basis)
        {
            SizeF size = grfx.MeasureString(text, font);
            GraphicsState state = grfx.Save();
            grfx.TranslateTransform(pt.X, pt.Y);
            grfx.RotateTransform(-(float)angle);
            using (SolidBrush brush = new SolidBrush(color))
            {
                grfx.DrawString(text, font, brush, -size.Width * ((int)basis % 3) / 2, -size.Height * ((int)basis / 3) / 2);
            }
            grfx.Restore(state);
        }

        // A label beside the control, gap pixels away on the given side.
        public static void DrawTextToControl(Graphics grfx, Control ctrl, Side side, int gap, string text, Font font, Color color)
        {
            Rectangle rc = ctrl.Bounds;
            switch (side)
            {
                case Side.N:
                    DrawText(grfx, text, font, 0, color, new Point(rc.Left, rc.Top - gap), TextBasis.SW);
                    break;
                case Side.S:
                    DrawText(grfx, text, font, 0, color, new Point(rc.Left, rc.Bottom + gap), TextBasis.NW);
                    break;
                case Side.W:
                    DrawText(grfx, text, font, 0, color, new Point(rc.Left - gap, rc.Top + rc.Height / 2), TextBasis.E);
                    break;
                default:
                    DrawText(grfx, text, font, 0, color, new Point(rc.Right + gap, rc.Top + rc.Height / 2), TextBasis.W);
                    break;
            }
        }

        public static void FillEllipse(Graphics grfx, Point ptCenter, int radius, Color color)
        {
            using (SolidBrush brush = new SolidBrush(color))
            {
                grfx.FillEllipse(brush, ptCenter.X - radius, ptCenter.Y - radius, 2 * radius, 2 * radius);
            }
        }
    }
}
