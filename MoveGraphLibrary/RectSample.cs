/*
 * A rectangle kept by its corner and size that fills itself, may outline itself and may write a
 * text at its centre. It offers one cover node over the whole rectangle, which only the left
 * button moves.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A coloured rectangle, with an optional text in its middle, that the mouse drags.
    /// </summary>
    public class RectSample : GraphicalObject
    {
        private Rectangle rc;
        private Color clr;
        private Color clrText;
        private Color clrBorder;
        private bool bBorder;
        private string text = "";
        private Font font = Control.DefaultFont;

        public RectSample(Point ptCenter, int width, int height, Color color, Color colorText, Color colorBorder, bool bShowBorder)
        {
            id = Auxi_Common.UniqueID;
            // The centre becomes the corner by halving the size with integer division: centre
            // (100, 50) and width 41 give a left side of 80.
            rc = new Rectangle(ptCenter.X - width / 2, ptCenter.Y - height / 2, width, height);
            clr = color;
            clrText = colorText;
            clrBorder = colorBorder;
            bBorder = bShowBorder;
        }

        public Point Center
        {
            get { return new Point(X, Y); }
            set { rc.Location = new Point(value.X - rc.Width / 2, value.Y - rc.Height / 2); }
        }

        /// <summary>
        /// The reverse of the constructor's step, so centre 100 and width 41 round-trip: left 80
        /// plus 20 gives back 100.
        /// </summary>
        public int X { get { return rc.Left + rc.Width / 2; } }
        public int Y { get { return rc.Top + rc.Height / 2; } }

        public Rectangle RectAround { get { return rc; } }

        public Color Color
        {
            get { return clr; }
            set { clr = value; }
        }

        public Color TextColor
        {
            set { clrText = value; }
        }

        public string Text
        {
            set { text = value; }
        }

        public Font Font
        {
            set { font = value; }
        }

        public bool Inside(Point pt)
        {
            return rc.Contains(pt);
        }

        public void Draw(Graphics grfx)
        {
            // Fill, then border, then text, so the outline and the text stay visible over the
            // fill.
            using (SolidBrush brush = new SolidBrush(clr))
            {
                grfx.FillRectangle(brush, rc);
            }
            if (bBorder)
            {
                using (Pen pen = new Pen(clrBorder))
                {
                    grfx.DrawRectangle(pen, rc);
                }
            }
            if (!string.IsNullOrEmpty(text))
            {
                // Angle 0 and basis M put the middle of the unturned text on Center.
                Auxi_Drawing.DrawText(grfx, text, font, 0, clrText, Center, TextBasis.M);
            }
        }

        public override void DefineCover()
        {
            // The cover copies the rectangle's current place and size, and Resizing.None keeps its
            // sides from being dragged.
            cover = new Cover(rc, Resizing.None);
        }

        public override void Move(int dx, int dy)
        {
            rc.Offset(dx, dy);
        }

        public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons mb)
        {
            // The node index and mouse point are ignored; a button other than the left one reports
            // that nothing moved.
            if (mb == MouseButtons.Left)
            {
                Move(dx, dy);
                return true;
            }
            return false;
        }
    }
}
