using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A control with a comment text beside it. The control is moved and resized by its frame,
    /// as a FramedControl; the comment follows the control and can be dragged on its own.
    /// </summary>
    public class CommentedControl : GraphicalObject
    {
        protected Form form;
        protected FramedControl framedcontrol;
        protected CommentToRect comment;
        private int gap = 4;    // between the control and its comment

        // The comment stands on the side of the control, aligned along that side.
        public CommentedControl(Form frm, Control ctrl, Side side, StringAlignment alignment, string text)
        {
            id = Auxi_Common.UniqueID;
            form = frm;
            framedcontrol = new FramedControl(ctrl);
            framedcontrol.ParentID = id;
            comment = new CommentToRect(frm, ctrl.Bounds, CommentPlace(ctrl.Bounds, side, alignment, text), text,
                frm.Font, 0, frm.ForeColor);
            comment.ParentID = id;
            ctrl.LocationChanged += ControlChanged;
            ctrl.SizeChanged += ControlChanged;
        }

        private Point CommentPlace(Rectangle rc, Side side, StringAlignment alignment, string text)
        {
            Size size = Size.Round(Auxi_Geometry.MeasureString(form, string.IsNullOrEmpty(text) ? " " : text));
            int x, y;
            if (side == Side.N || side == Side.S)
            {
                x = (alignment == StringAlignment.Near) ? rc.Left + size.Width / 2 :
                    ((alignment == StringAlignment.Far) ? rc.Right - size.Width / 2 : rc.Left + rc.Width / 2);
                y = (side == Side.N) ? rc.Top - gap - size.Height / 2 : rc.Bottom + gap + size.Height / 2;
            }
            else
            {
                y = (alignment == StringAlignment.Near) ? rc.Top + size.Height / 2 :
                    ((alignment == StringAlignment.Far) ? rc.Bottom - size.Height / 2 : rc.Top + rc.Height / 2);
                x = (side == Side.W) ? rc.Left - gap - size.Width / 2 : rc.Right + gap + size.Width / 2;
            }
            return new Point(x, y);
        }

        private void ControlChanged(object sender, EventArgs e)
        {
            comment.NewRectParams(framedcontrol.Control.Bounds);
        }

        public Control Control { get { return framedcontrol.Control; } }

        public void Draw(Graphics grfx)
        {
            comment.Draw(grfx);
        }

        // The comment's node first, when there is a comment, then the nodes of the control's frame.
        public override void DefineCover()
        {
            framedcontrol.DefineCover();
            Cover cvrFrame = framedcontrol.Cover;
            int nComment = CommentNodes;
            CoverNode[] nodes = new CoverNode[nComment + cvrFrame.NodesCount];
            if (nComment > 0)
            {
                comment.DefineCover();
                nodes[0] = comment.Cover[0];
            }
            for (int i = 0; i < cvrFrame.NodesCount; i++)
            {
                nodes[nComment + i] = cvrFrame[i];
            }
            cover = new Cover(nodes);
        }

        private int CommentNodes
        {
            get { return string.IsNullOrEmpty(comment.Text) ? 0 : 1; }
        }

        // The comment follows the control.
        public override void Move(int dx, int dy)
        {
            framedcontrol.Move(dx, dy);
        }

        public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons mb)
        {
            int nComment = CommentNodes;
            return (i < nComment) ? comment.MoveNode(0, dx, dy, ptM, mb) : framedcontrol.MoveNode(i - nComment, dx, dy, ptM, mb);
        }
    }
}
