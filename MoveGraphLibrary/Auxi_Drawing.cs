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

        // A frame with rounded corners and its title on the top line; the line is broken where
        // the title stands, titlespace pixels from the corner for a Near or Far alignment.
        public static void CurvedFrame(Graphics grfx, Rectangle rc, Pen pen, string title, StringAlignment alignment,
            int titlespace, Font font, Color clrTitle)
        {
            int r = Math.Max(1, Math.Min(8, Math.Min(rc.Width, rc.Height) / 4));
            int d = 2 * r;
            grfx.DrawArc(pen, rc.Left, rc.Top, d, d, 180, 90);
            grfx.DrawArc(pen, rc.Right - d, rc.Top, d, d, 270, 90);
            grfx.DrawArc(pen, rc.Right - d, rc.Bottom - d, d, d, 0, 90);
            grfx.DrawArc(pen, rc.Left, rc.Bottom - d, d, d, 90, 90);
            grfx.DrawLine(pen, rc.Right, rc.Top + r, rc.Right, rc.Bottom - r);
            grfx.DrawLine(pen, rc.Left + r, rc.Bottom, rc.Right - r, rc.Bottom);
            grfx.DrawLine(pen, rc.Left, rc.Top + r, rc.Left, rc.Bottom - r);
            if (string.IsNullOrEmpty(title))
            {
                grfx.DrawLine(pen, rc.Left + r, rc.Top, rc.Right - r, rc.Top);
                return;
            }
            int w = Convert.ToInt32(grfx.MeasureString(title, font).Width);
            int x;
            switch (alignment)
            {
                case StringAlignment.Center:
                    x = rc.Left + (rc.Width - w) / 2;
                    break;
                case StringAlignment.Far:
                    x = rc.Right - r - titlespace - w;
                    break;
                default:
                    x = rc.Left + r + titlespace;
                    break;
            }
            grfx.DrawLine(pen, rc.Left + r, rc.Top, x, rc.Top);
            grfx.DrawLine(pen, x + w, rc.Top, rc.Right - r, rc.Top);
            DrawText(grfx, title, font, 0, clrTitle, new Point(x, rc.Top), TextBasis.W);
        }

        // Samples of the five line styles (DashStyle 0 to 4) in equal bands of the panel: stacked
        // from top to bottom for LineDir.Ver, from left to right for LineDir.Hor.
        public static void DrawStylesWithoutEmpty(Graphics grfx, Panel panel, int iSelected, LineDir dir)
        {
            DrawStyleBands(grfx, panel, 5, iSelected, dir == LineDir.Ver);
        }

        // Vertical lines of the five styles in the first five of six bands from left to right;
        // the sixth band, empty, stands for no grid.
        public static void DrawStyles_verlines(Graphics grfx, Panel panel, int iStyle, bool bShow)
        {
            DrawStyleBands(grfx, panel, 6, bShow ? iStyle : 5, false);
        }

        // Horizontal lines of the five styles in the first five of six bands from top to bottom;
        // the sixth band, empty, stands for no grid.
        public static void DrawStyles_horlines(Graphics grfx, Panel panel, int iStyle, bool bShow)
        {
            DrawStyleBands(grfx, panel, 6, bShow ? iStyle : 5, true);
        }

        private static void DrawStyleBands(Graphics grfx, Panel panel, int nBands, int iSelected, bool bStacked)
        {
            int step = (bStacked ? panel.Height : panel.Width) / nBands;
            for (int i = 0; i < nBands; i++)
            {
                Rectangle rc = bStacked ? new Rectangle(0, i * step, panel.Width - 1, step - 1)
                                        : new Rectangle(i * step, 0, step - 1, panel.Height - 1);
                if (i == iSelected)
                {
                    grfx.FillRectangle(SystemBrushes.Highlight, rc);
                }
                if (i < 5)
                {
                    using (Pen pen = new Pen(i == iSelected ? SystemColors.HighlightText : panel.ForeColor, 2))
                    {
                        pen.DashStyle = (DashStyle)i;
                        Point ptMid = Auxi_Geometry.Middle(rc);
                        if (bStacked)
                            grfx.DrawLine(pen, rc.Left + 4, ptMid.Y, rc.Right - 4, ptMid.Y);
                        else
                            grfx.DrawLine(pen, ptMid.X, rc.Top + 4, ptMid.X, rc.Bottom - 4);
                    }
                }
            }
        }
    }
}
