using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A titled frame on a form that a Mover moves by any point inside it and resizes by its
    /// borders within its range. After every move or resize, and when its rectangle is set, it
    /// calls its delegate, so the controls inside can follow.
    /// </summary>
    public class Group : GraphicalObject
    {
        private Form form;
        private Rectangle rc;
        private RectRange range;    // null: the size does not change
        private string title;
        private Delegate_NoParams onMoveResize;

        public Group(Form frm, Rectangle rect, RectRange rangeSizes, string strTitle, Delegate_NoParams moveResize)
        {
            id = Auxi_Common.UniqueID;
            form = frm;
            rc = rect;
            range = rangeSizes;
            title = strTitle;
            onMoveResize = moveResize;
        }

        public Group(Form frm, Rectangle rect, string strTitle, Delegate_NoParams moveResize)
            : this(frm, rect, null, strTitle, moveResize)
        {
        }

        public Rectangle RectAround
        {
            get { return rc; }
            set
            {
                rc = value;
                Inform();
            }
        }

        public int Left { get { return rc.Left; } }
        public int Top { get { return rc.Top; } }
        public int Right { get { return rc.Right; } }
        public int Bottom { get { return rc.Bottom; } }
        public int Width { get { return rc.Width; } }
        public int Height { get { return rc.Height; } }

        // The largest size that the range allows.
        public Size MaxSize
        {
            get { return (range == null) ? rc.Size : new Size(range.MaxWidth, range.MaxHeight); }
        }

        private Resizing Resizing
        {
            get
            {
                if (range == null) return Resizing.None;
                bool bW = range.MinWidth < range.MaxWidth, bH = range.MinHeight < range.MaxHeight;
                return bW ? (bH ? Resizing.Any : Resizing.WE) : (bH ? Resizing.NS : Resizing.None);
            }
        }

        public void Draw(Graphics grfx)
        {
            using (Pen pen = new Pen(Auxi_Colours.IntermediateClr(0.7, form.BackColor, ControlPaint.Dark(form.BackColor))))
            {
                Auxi_Drawing.CurvedFrame(grfx, rc, pen, title, StringAlignment.Near, 4, form.Font, form.ForeColor);
            }
        }

        private void Inform()
        {
            if (onMoveResize != null)
            {
                onMoveResize();
            }
        }

        // Nodes 0 to 7 on the borders, clockwise from the top-left corner, when the group can be
        // resized; the whole rectangle after them.
        public override void DefineCover()
        {
            cover = new Cover(rc, Resizing);
        }

        public override void Move(int dx, int dy)
        {
            rc.Offset(dx, dy);
            Inform();
        }

        public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons mb)
        {
            if (mb != MouseButtons.Left)
            {
                return false;
            }
            if (Resizing == Resizing.None || i >= 8)
            {
                Move(dx, dy);
                return true;
            }
            int left = rc.Left, top = rc.Top, right = rc.Right, bottom = rc.Bottom;
            if (i == 0 || i == 6 || i == 7) left += dx;
            if (i == 2 || i == 3 || i == 4) right += dx;
            if (i == 0 || i == 1 || i == 2) top += dy;
            if (i == 4 || i == 5 || i == 6) bottom += dy;
            bool bW = range.MinWidth <= right - left && right - left <= range.MaxWidth;
            bool bH = range.MinHeight <= bottom - top && bottom - top <= range.MaxHeight;
            if (!bW && !bH)
            {
                return false;
            }
            rc = Rectangle.FromLTRB(bW ? left : rc.Left, bH ? top : rc.Top, bW ? right : rc.Right, bH ? bottom : rc.Bottom);
            Inform();
            return true;
        }
    }
}
