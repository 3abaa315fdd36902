/*
 * Keeps a resizable rectangular frame as four corner points and draws it as corner circles,
 * edge-midpoint squares and edge lines broken around those markers. DefineCover turns the same
 * points into ten numbered nodes: four corners that resize on both axes, four edge midpoints that
 * resize on one axis, a transparent interior and an enlarged outer area that drags the whole
 * frame. MoveNode takes a node number and shifts the corners belonging to that part, rejecting any
 * change that would make a side shorter than minSide, and rebuilds the cover after each accepted
 * change. Move shifts the corners and also every object in Elements by the same offset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using MoveGraphLibrary;

namespace TheoryOfMoveableObjects
{
    public class SimpleFrame : GraphicalObject
    {
        /// <summary>
        /// Corners in clockwise order from top-left: 0 top-left, 1 top-right, 2 bottom-right, 3
        /// bottom-left; MoveNode always shifts two corners together, so the sides stay
        /// axis-aligned.
        /// </summary>
        private PointF[] pts;
        private Pen pen;

        /// <summary>
        /// Objects dragged along with the frame by Move; Draw does not paint them.
        /// </summary>
        private List<GraphicalObject> elements = new List<GraphicalObject>();

        /// <summary>
        /// Smallest width and height allowed, applied both in the constructor and in MoveNode.
        /// </summary>
        private int minSide = 20;
        public SimpleFrame(RectangleF rect, Color color)
            : base()
        {
            id = Auxi_Common.UniqueID;
            // Right and bottom are pushed out to at least minSide from left and top; e.g. rect
            // (10,10,5,50) gives a right edge at 30 instead of 15.
            pts = new PointF[4] {
                rect.Location,
                new PointF(Math.Max(rect.Left + minSide, rect.Right), rect.Top),
                new PointF(Math.Max(rect.Left + minSide, rect.Right),
                Math.Max(rect.Top + minSide,rect.Bottom)),
                new PointF(rect.Left, Math.Max(rect.Top + minSide, rect.Bottom))
            };
            pen = new System.Drawing.Pen(color);
        }

        public RectangleF Bounds
        {
            get { return new RectangleF(pts[0].X, pts[0].Y, pts[1].X - pts[0].X, pts[3].Y - pts[0].Y); }
        }

        public float Width { get { return pts[1].X - pts[0].X; } }
        public float Height { get { return pts[3].Y - pts[0].Y; } }

        public Pen Pen { get { return pen; } set { pen = value; } }

        public List<GraphicalObject> Elements { get { return elements; } }

        public void Draw(Graphics grfx)
        {
            // Circle of radius 5 centred on each corner.
            for (int i = 0; i < pts.Length; ++i)
                grfx.DrawEllipse(this.pen, pts[i].X - 5, pts[i].Y - 5, 10, 10);
            // 6x6 square at the middle of each side; the modulo pairs corner 3 with corner 0 to
            // close the last side.
            for (int i = 0; i < pts.Length; ++i)
            {
                PointF mid = Auxi_Geometry.Middle(pts[i], pts[(i + 1) % pts.Length]);
                grfx.DrawRectangle(this.pen, mid.X - 3, mid.Y - 3, 6, 6);
            }
            // Each side is drawn in two pieces, stopping 5 pixels from the corners (the circle
            // radius) and 3 pixels from the midpoint (half the square), so lines never cross the
            // markers.
            grfx.DrawLine(pen, pts[0].X + 5, pts[0].Y, (pts[0].X + pts[1].X) / 2 - 3, pts[0].Y);
            grfx.DrawLine(pen, (pts[0].X + pts[1].X) / 2 + 3, pts[0].Y, pts[1].X - 5, pts[0].Y);

            grfx.DrawLine(pen, pts[3].X + 5, pts[3].Y, (pts[2].X + pts[3].X) / 2 - 3, pts[3].Y);
            grfx.DrawLine(pen, (pts[2].X + pts[3].X) / 2 + 3, pts[3].Y, pts[2].X - 5, pts[3].Y);

            grfx.DrawLine(pen, pts[0].X, pts[0].Y + 5, pts[0].X, (pts[0].Y + pts[3].Y) / 2 - 3);
            grfx.DrawLine(pen, pts[0].X, (pts[0].Y + pts[3].Y) / 2 + 3, pts[0].X, pts[3].Y - 5);

            grfx.DrawLine(pen, pts[1].X, pts[1].Y + 5, pts[1].X, (pts[1].Y + pts[2].Y) / 2 - 3);
            grfx.DrawLine(pen, pts[1].X, (pts[1].Y + pts[2].Y) / 2 + 3, pts[1].X, pts[2].Y - 5);


        }

        public override void DefineCover()
        {
            // Node numbers must match the cases in MoveNode. Squares 4 and 6 are limited to
            // vertical movement, 5 and 7 to horizontal. Node 8 is the interior inset by 3 pixels;
            // node 9 is the frame outset by 3 pixels and falls to the default case of MoveNode.
            CoverNode[] nds = new CoverNode[10]{
            new CoverNode(0, pts[0], 5, Cursors.SizeNWSE),
            new CoverNode(1, pts[1], 5, Cursors.SizeNESW),
            new CoverNode(2, pts[2], 5, Cursors.SizeNWSE),
            new CoverNode(3, pts[3], 5, Cursors.SizeNESW),
            new CoverNode(4, new RectangleF(new PointF((pts[0].X + pts[1].X) / 2-3, pts[0].Y-3), new SizeF(6,6)),MovementFreedom.NS,Cursors.SizeNS),
            new CoverNode(5, new RectangleF(new PointF(pts[1].X-3, (pts[1].Y + pts[2].Y) / 2-3), new SizeF(6,6)),MovementFreedom.WE,Cursors.SizeWE),
            new CoverNode(6, new RectangleF(new PointF((pts[2].X + pts[3].X) / 2-3, pts[3].Y-3), new SizeF(6,6)),MovementFreedom.NS,Cursors.SizeNS),
            new CoverNode(7, new RectangleF(new PointF(pts[0].X-3, (pts[0].Y + pts[3].Y) / 2-3), new SizeF(6,6)),MovementFreedom.WE,Cursors.SizeWE),
            new CoverNode(8, new RectangleF(new PointF(pts[0].X+3, pts[0].Y +3),new SizeF(Width-6,Height-6)),MovementFreedom.Transparent),
            new CoverNode(9, new RectangleF(new PointF(pts[0].X-3, pts[0].Y -3),new SizeF(Width+6,Height+6)),Cursors.SizeAll),
        };
            this.cover = new Cover(nds);

        }

        #region Перемещение

        public override void Move(int dx, int dy)
        {
            for (int i = 0; i < pts.Length; ++i)
            { pts[i].X += dx; pts[i].Y += dy; }
            for (int i = 0; i < elements.Count; ++i)
                elements[i].Move(dx, dy);
        }

        /// <summary>
        /// Only the left button changes anything; any other button returns false. Each axis is
        /// tested on its own, so a corner blocked on one axis still moves on the other: with Width
        /// 25 and minSide 20, dragging node 0 by dx 10 gives 15 and is refused, while dy may still
        /// apply.
        /// </summary>
        public override bool MoveNode(int i, int dx, int dy, System.Drawing.Point ptM,
            System.Windows.Forms.MouseButtons catcher)
        {
            bool successfulMoving = false;
            if (catcher == MouseButtons.Left)
            {
                double rWidth, rHeight;
                switch (i)
                {
                    case 0:
                        // Moving the left edge right shrinks the width, hence Width minus dx.
                        rWidth = Width - dx;
                        if (rWidth >= minSide) { pts[0].X += dx; pts[3].X += dx; DefineCover(); successfulMoving = true; }
                        rHeight = Height - dy;
                        if (rHeight >= minSide) { pts[0].Y += dy; pts[1].Y += dy; DefineCover(); successfulMoving = true; }
                        break;
                    case 1:
                        rWidth = Width + dx;
                        if (rWidth >= minSide) { pts[1].X += dx; pts[2].X += dx; DefineCover(); successfulMoving = true; }
                        rHeight = Height - dy;
                        if (rHeight >= minSide) { pts[0].Y += dy; pts[1].Y += dy; DefineCover(); successfulMoving = true; }
                        break;
                    case 2:
                        rWidth = Width + dx;
                        if (rWidth >= minSide) { pts[1].X += dx; pts[2].X += dx; DefineCover(); successfulMoving = true; }
                        rHeight = Height + dy;
                        if (rHeight >= minSide) { pts[2].Y += dy; pts[3].Y += dy; DefineCover(); successfulMoving = true; }
                        break;
                    case 3:
                        rWidth = Width - dx;
                        if (rWidth >= minSide) { pts[0].X += dx; pts[3].X += dx; DefineCover(); successfulMoving = true; }
                        rHeight = Height + dy;
                        if (rHeight >= minSide) { pts[2].Y += dy; pts[3].Y += dy; DefineCover(); successfulMoving = true; }
                        break;
                    case 4:
                        rHeight = Height - dy;
                        if (rHeight >= minSide) { pts[0].Y += dy; pts[1].Y += dy; DefineCover(); successfulMoving = true; }
                        break;
                    case 5:
                        rWidth = Width + dx;
                        if (rWidth >= minSide) { pts[1].X += dx; pts[2].X += dx; DefineCover(); successfulMoving = true; }
                        break;
                    case 6:
                        rHeight = Height + dy;
                        if (rHeight >= minSide) { pts[2].Y += dy; pts[3].Y += dy; DefineCover(); successfulMoving = true; }
                        break;
                    case 7:
                        rWidth = Width - dx;
                        if (rWidth >= minSide) { pts[0].X += dx; pts[3].X += dx; DefineCover(); successfulMoving = true; }
                        break;
                    // Node 9, or any unlisted number, translates the whole frame and its elements
                    // and always counts as success.
                    default:
                        Move(dx, dy);
                        successfulMoving = true;
                        break;
                }
            }
            return successfulMoving;
        }

        #endregion

    }
}
