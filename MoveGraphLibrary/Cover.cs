using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// The area of an object that is sensitive to the mouse: a list of nodes. The first node in
    /// the list that holds a point is the one caught there.
    /// </summary>
    public class Cover
    {
        private CoverNode[] nodes;
        private Rectangle rcCore;   // the object's own area, for the nodes that keep clear of it

        // A rectangle that moves the object as a whole; with resizing, the eight border nodes
        // come first and the rectangle itself is node 8.
        public Cover(Rectangle rc, Resizing resize)
        {
            rcCore = rc;
            if (resize == Resizing.None)
            {
                nodes = new CoverNode[] { new CoverNode(0, rc, Cursors.SizeAll) };
            }
            else
            {
                nodes = BorderNodes(rc.Left, rc.Right - 1, rc.Top, rc.Bottom - 1, resize, true, 6, rc);
            }
        }

        // Nodes 0 to 7 go clockwise from the top-left corner of the area (coordinates are
        // inclusive); node 8 is the frame band framewidth pixels wide around it. Nodes that the
        // resizing does not use, and the frame of an unmovable object, are None.
        public Cover(int left, int right, int top, int bottom, Resizing resize, bool bMovable, int nodesize, int framewidth)
        {
            rcCore = Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
            Rectangle rcFrame = rcCore;
            rcFrame.Inflate(framewidth, framewidth);
            nodes = BorderNodes(left, right, top, bottom, resize, bMovable, nodesize, rcFrame);
        }

        public Cover(CoverNode[] nds)
        {
            nodes = nds;
        }

        private static CoverNode[] BorderNodes(int left, int right, int top, int bottom, Resizing resize, bool bMovable,
            int nodesize, Rectangle rcFrame)
        {
            int xMid = (left + right) / 2;
            int yMid = (top + bottom) / 2;
            Point[] pts = new Point[] { new Point(left, top), new Point(xMid, top), new Point(right, top), new Point(right, yMid),
                new Point(right, bottom), new Point(xMid, bottom), new Point(left, bottom), new Point(left, yMid) };
            MovementFreedom[] mfs;
            Cursor[] cursors;
            switch (resize)
            {
                case Resizing.Any:
                    mfs = new MovementFreedom[] { MovementFreedom.Any, MovementFreedom.NS, MovementFreedom.Any, MovementFreedom.WE,
                        MovementFreedom.Any, MovementFreedom.NS, MovementFreedom.Any, MovementFreedom.WE };
                    cursors = new Cursor[] { Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW, Cursors.SizeWE,
                        Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW, Cursors.SizeWE };
                    break;
                case Resizing.NS:
                    mfs = new MovementFreedom[] { MovementFreedom.NS, MovementFreedom.NS, MovementFreedom.NS, MovementFreedom.None,
                        MovementFreedom.NS, MovementFreedom.NS, MovementFreedom.NS, MovementFreedom.None };
                    cursors = new Cursor[] { Cursors.SizeNS, Cursors.SizeNS, Cursors.SizeNS, Cursors.Default,
                        Cursors.SizeNS, Cursors.SizeNS, Cursors.SizeNS, Cursors.Default };
                    break;
                case Resizing.WE:
                    mfs = new MovementFreedom[] { MovementFreedom.WE, MovementFreedom.None, MovementFreedom.WE, MovementFreedom.WE,
                        MovementFreedom.WE, MovementFreedom.None, MovementFreedom.WE, MovementFreedom.WE };
                    cursors = new Cursor[] { Cursors.SizeWE, Cursors.Default, Cursors.SizeWE, Cursors.SizeWE,
                        Cursors.SizeWE, Cursors.Default, Cursors.SizeWE, Cursors.SizeWE };
                    break;
                default:
                    // Without resizing the border nodes move the object like its frame.
                    MovementFreedom mf = bMovable ? MovementFreedom.Any : MovementFreedom.None;
                    mfs = new MovementFreedom[] { mf, mf, mf, mf, mf, mf, mf, mf };
                    Cursor c = bMovable ? Cursors.SizeAll : Cursors.Default;
                    cursors = new Cursor[] { c, c, c, c, c, c, c, c };
                    break;
            }
            CoverNode[] nds = new CoverNode[9];
            for (int i = 0; i < 8; i++)
            {
                nds[i] = new CoverNode(i, new RectangleF(pts[i].X - nodesize / 2f, pts[i].Y - nodesize / 2f, nodesize, nodesize),
                    mfs[i], cursors[i]);
            }
            nds[8] = new CoverNode(8, rcFrame, bMovable ? MovementFreedom.Any : MovementFreedom.None,
                bMovable ? Cursors.SizeAll : Cursors.Default);
            return nds;
        }

        public int NodesCount { get { return nodes.Length; } }

        public CoverNode this[int i] { get { return nodes[i]; } }

        // The same cursor for every node of the cover.
        public void SetCursor(Cursor cursor)
        {
            foreach (CoverNode node in nodes)
            {
                node.Cursor = cursor;
            }
        }

        // A node with clearance is shifted outward until it lies wholly outside the object's own
        // area, on the side where its centre is.
        public void SetNodeClearance(int iNode, bool bClearance)
        {
            if (!bClearance || iNode < 0 || iNode >= nodes.Length)
            {
                return;
            }
            RectangleF rc = nodes[iNode].Rectangle;
            float cx = rc.Left + rc.Width / 2, cy = rc.Top + rc.Height / 2;
            if (cx <= rcCore.Left) rc.X = rcCore.Left - rc.Width;
            else if (cx >= rcCore.Right - 1) rc.X = rcCore.Right;
            if (cy <= rcCore.Top) rc.Y = rcCore.Top - rc.Height;
            else if (cy >= rcCore.Bottom - 1) rc.Y = rcCore.Bottom;
            nodes[iNode].Rectangle = rc;
        }

        // Index of the node caught at the point: the first node that holds it, skipping None
        // nodes; -1 when there is none or when that node is Transparent.
        public int NodeUnder(Point pt)
        {
            for (int i = 0; i < nodes.Length; i++)
            {
                if (nodes[i].MovementFreedom != MovementFreedom.None && nodes[i].Contains(pt))
                {
                    return nodes[i].MovementFreedom == MovementFreedom.Transparent ? -1 : i;
                }
            }
            return -1;
        }

        public void Draw(Graphics grfx)
        {
            foreach (CoverNode node in nodes)
            {
                node.Draw(grfx);
            }
        }
    }

    /// <summary>
    /// One mouse-sensitive part of a cover: a circle or a rectangle, with the moves it allows and
    /// the cursor shown over it.
    /// </summary>
    public class CoverNode
    {
        private int id;
        private bool bCircle;
        private RectangleF rect;     // for a circle, the square around it
        private MovementFreedom freedom;
        private Cursor cursor;

        public CoverNode(int iNode, PointF center, float r, Cursor cursorShown)
        {
            id = iNode;
            bCircle = true;
            r = Math.Abs(r);
            rect = new RectangleF(center.X - r, center.Y - r, 2 * r, 2 * r);
            freedom = MovementFreedom.Any;
            cursor = cursorShown;
        }

        // A circle that lets the mouse through (Transparent) or is ignored (None).
        public CoverNode(int iNode, PointF center, float r, MovementFreedom mf) : this(iNode, center, r, Cursors.Default)
        {
            freedom = mf;
        }

        public CoverNode(int iNode, RectangleF rc, MovementFreedom mf, Cursor cursorShown)
        {
            id = iNode;
            rect = rc;
            freedom = mf;
            cursor = cursorShown;
        }

        public CoverNode(int iNode, RectangleF rc, MovementFreedom mf) : this(iNode, rc, mf, Cursors.Default) { }

        public CoverNode(int iNode, RectangleF rc, Cursor cursorShown) : this(iNode, rc, MovementFreedom.Any, cursorShown) { }

        public MovementFreedom MovementFreedom { get { return freedom; } }

        public Cursor Cursor
        {
            get { return cursor; }
            set { cursor = value; }
        }

        public RectangleF Rectangle
        {
            get { return rect; }
            set { rect = value; }
        }

        public bool Contains(Point pt)
        {
            if (bCircle)
            {
                double r = rect.Width / 2, dx = pt.X - (rect.Left + r), dy = pt.Y - (rect.Top + r);
                return dx * dx + dy * dy <= r * r;
            }
            return rect.Left <= pt.X && pt.X <= rect.Right && rect.Top <= pt.Y && pt.Y <= rect.Bottom;
        }

        public void Draw(Graphics grfx)
        {
            if (freedom == MovementFreedom.None)
            {
                return;
            }
            Pen pen = (freedom == MovementFreedom.Transparent) ? Pens.LightGray : Pens.Red;
            if (bCircle)
            {
                grfx.DrawEllipse(pen, rect.X, rect.Y, rect.Width, rect.Height);
            }
            else
            {
                grfx.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            }
        }
    }
}
