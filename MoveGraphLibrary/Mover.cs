using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// Moves and resizes the objects of its list with the mouse. The objects are searched in list
    /// order, so an object placed before another is caught first where both are under the mouse.
    /// </summary>
    public class Mover
    {
        private Form form;      // null for a Mover that works in the coordinates of a panel
        private List<MovableObject> elems = new List<MovableObject>();
        private Clipping clipping = Clipping.Unsafe;
        private int iCaught = -1;
        private int iNode = -1;
        private int iWasCaught = -1;
        private MouseButtons mbCatcher;
        private bool bRightMoves;
        private Point ptLast;

        public Mover(Form frm)
        {
            form = frm;
        }

        public Mover() : this(null) { }

        public Clipping Clipping
        {
            get { return clipping; }
            set { clipping = value; }
        }

        public int Count { get { return elems.Count; } }

        public MovableObject this[int i] { get { return elems[i]; } }

        // Index of the object caught now, -1 when none.
        public int CaughtObject { get { return iCaught; } }

        // Index of the caught node in the cover of the caught object.
        public int CaughtNode { get { return iNode; } }

        // Index of the object that the last Release let go.
        public int WasCaughtObject { get { return iWasCaught; } }

        public void Clear()
        {
            elems.Clear();
            iCaught = -1;
        }

        public void Add(GraphicalObject obj)
        {
            Insert(elems.Count, obj);
        }

        // A plain control is moved by the frame around it.
        public void Add(Control control)
        {
            Add(new FramedControl(control));
        }

        public void Insert(int iPos, GraphicalObject obj)
        {
            obj.DefineCover();
            elems.Insert(iPos, new MovableObject(obj));
        }

        public void Insert(int iPos, Control control)
        {
            Insert(iPos, new FramedControl(control));
        }

        public bool Catch(Point pt)
        {
            return Catch(pt, MouseButtons.Left);
        }

        public bool Catch(Point pt, MouseButtons mb)
        {
            return Catch(pt, mb, false);
        }

        // The first object whose cover has a node at the point is caught. A drag with the right
        // button reaches MoveNode (to rotate the object) only when bRightButtonMoves is true.
        public bool Catch(Point pt, MouseButtons mb, bool bRightButtonMoves)
        {
            iCaught = -1;
            RenewCovers();
            for (int i = 0; i < elems.Count; i++)
            {
                int node = elems[i].Source.Cover.NodeUnder(pt);
                if (node >= 0)
                {
                    iCaught = i;
                    iNode = node;
                    mbCatcher = mb;
                    bRightMoves = bRightButtonMoves;
                    ptLast = pt;
                    return true;
                }
            }
            return false;
        }

        // Hands the move of the mouse since the last point to the caught node. Returns true when
        // an object was moved, whatever its MoveNode says, so the host repaints. With nothing
        // caught it shows the cursor of the node under the mouse and returns false.
        public bool Move(Point pt)
        {
            if (iCaught < 0)
            {
                ShowCursor(pt);
                return false;
            }
            if (clipping == Clipping.Safe && form != null)
            {
                Rectangle rc = form.ClientRectangle;
                pt = new Point(Math.Min(Math.Max(pt.X, rc.Left), rc.Right - 1), Math.Min(Math.Max(pt.Y, rc.Top), rc.Bottom - 1));
            }
            int dx = pt.X - ptLast.X;
            int dy = pt.Y - ptLast.Y;
            ptLast = pt;
            if (mbCatcher == MouseButtons.Right && !bRightMoves)
            {
                return false;
            }
            GraphicalObject obj = elems[iCaught].Source;
            MovementFreedom mf = obj.Cover[iNode].MovementFreedom;
            if (mf == MovementFreedom.NS) dx = 0;
            if (mf == MovementFreedom.WE) dy = 0;
            obj.MoveNode(iNode, dx, dy, pt, mbCatcher);
            RenewCovers();
            return true;
        }

        public bool Release()
        {
            if (iCaught < 0)
            {
                return false;
            }
            iWasCaught = iCaught;
            iCaught = -1;
            return true;
        }

        public void DrawCovers(Graphics grfx)
        {
            foreach (MovableObject elem in elems)
            {
                elem.DrawCover(grfx);
            }
        }

        // Objects do not renew their covers when they are moved as a part of another object.
        private void RenewCovers()
        {
            foreach (MovableObject elem in elems)
            {
                elem.Source.DefineCover();
            }
        }

        private void ShowCursor(Point pt)
        {
            if (form == null)
            {
                return;
            }
            Cursor cursor = Cursors.Default;
            foreach (MovableObject elem in elems)
            {
                int node = elem.Source.Cover.NodeUnder(pt);
                if (node >= 0)
                {
                    cursor = elem.Source.Cover[node].Cursor;
                    break;
                }
            }
            form.Cursor = cursor;
        }
    }

    /// <summary>
    /// An element of a Mover's list.
    /// </summary>
    public class MovableObject
    {
        private GraphicalObject source;

        public MovableObject(GraphicalObject obj)
        {
            source = obj;
        }

        public GraphicalObject Source { get { return source; } }

        public void DrawCover(Graphics grfx)
        {
            source.Cover.Draw(grfx);
        }
    }
}
