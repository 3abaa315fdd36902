/*
 * Pairs a control, wrapped in a FramedControl for moving and resizing, with a CommentToRect text
 * tied to the control's bounds. Handlers on the control's LocationChanged and SizeChanged events
 * re-place the comment through NewRectParams, so it keeps its relative place to the control. The
 * combined cover puts the comment's single node, when there is text, ahead of the frame's nodes,
 * and MoveNode uses the same offset to send a drag to the comment or the frame. State is saved to
 * the registry or a binary stream and restored through a private constructor that takes the saved
 * anchor directly.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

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
        /// <summary>
        /// Written first in both formats; both loaders reject any other value.
        /// </summary>
        private int version = 605;

        // The comment stands on the side of the control, aligned along that side.
        public CommentedControl(Form frm, Control ctrl, Side side, StringAlignment alignment, string text)
        {
            id = Auxi_Common.UniqueID;
            form = frm;
            framedcontrol = new FramedControl(ctrl);
            framedcontrol.ParentID = id;
            // The anchor is computed from the control's bounds, side and alignment; the comment
            // takes the form's font and fore colour.
            comment = new CommentToRect(frm, ctrl.Bounds, CommentPlace(ctrl.Bounds, side, alignment, text), text,
                frm.Font, 0, frm.ForeColor);
            comment.ParentID = id;
            ctrl.LocationChanged += ControlChanged;
            ctrl.SizeChanged += ControlChanged;
        }

        // Restores from saved data.
        public CommentedControl(Form frm, Control ctrl, CommentedControl_Data data)
            : this(frm, new FramedControl(ctrl, data.FramedControl), data.ID, data.ParentID, data.AnchorPoint, data.Text,
                data.Font, data.Angle, data.Color)
        {
        }

        /// <summary>
        /// Shared by the data constructor and both loaders: the comment's place relative to the
        /// control is derived from the saved anchor and the control's current bounds.
        /// </summary>
        private CommentedControl(Form frm, FramedControl fc, long idCC, long idParentCC, Point ptAnchor, string text,
            Font font, double angleRadian, Color color)
        {
            id = idCC;
            idParent = idParentCC;
            form = frm;
            framedcontrol = fc;
            framedcontrol.ParentID = id;
            comment = new CommentToRect(frm, fc.Control.Bounds, ptAnchor, text, font, 0, color);
            // The CommentToRect constructor takes degrees, so 0 is passed and the saved radian
            // angle is set afterwards.
            comment.Angle = angleRadian;
            comment.ParentID = id;
            fc.Control.LocationChanged += ControlChanged;
            fc.Control.SizeChanged += ControlChanged;
        }

        /// <summary>
        /// Returns the middle point of the text. For example, side S, Near, rc.Left 10, rc.Bottom
        /// 50 and a text of 40 by 14 give x = 10 + 20 = 30 and y = 50 + 4 + 7 = 61.
        /// </summary>
        private Point CommentPlace(Rectangle rc, Side side, StringAlignment alignment, string text)
        {
            // An empty or null text is measured as one space, so there is still something to
            // measure.
            Size size = Size.Round(Auxi_Geometry.MeasureString(form, string.IsNullOrEmpty(text) ? " " : text));
            int x, y;
            // Neither Near nor Far centres the text along the side; any side other than N, S and W
            // puts it to the right.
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

        public FramedControl FramedControl { get { return framedcontrol; } }

        public CommentToRect Comment { get { return comment; } }

        // The control with its comment.
        public Rectangle Bounds
        {
            get
            {
                Rectangle rc = Control.Bounds;
                if (CommentNodes > 0)
                {
                    comment.DefineCover();
                    // DefineCover runs first, so the union uses the comment's current text and
                    // place.
                    rc = Rectangle.Union(rc, Rectangle.Round(comment.Cover[0].Rectangle));
                }
                return rc;
            }
        }

        // The control and its comment are shown or hidden together.
        public bool Visible
        {
            get { return comment.Visible; }
            set
            {
                comment.Visible = value;
                Control.Visible = value;
            }
        }

        public void Draw(Graphics grfx)
        {
            // Only the comment is drawn; the control paints itself.
            comment.Draw(grfx);
        }

        // The comment's node first, when there is a comment, then the nodes of the control's frame.
        public override void DefineCover()
        {
            framedcontrol.DefineCover();
            Cover cvrFrame = framedcontrol.Cover;
            int nComment = CommentNodes;
            // With a frame of 9 nodes, an empty text gives 9 nodes and a text gives 10, with the
            // comment at 0 and frame node i at i + 1.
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
            // DefineCover and MoveNode both count this, so the cover must be redefined after the
            // text becomes empty or non-empty, or the node indices shift.
            get { return string.IsNullOrEmpty(comment.Text) ? 0 : 1; }
        }

        // The comment follows the control.
        public override void Move(int dx, int dy)
        {
            // The comment is not moved here; ControlChanged re-places it when the control's bounds
            // change.
            framedcontrol.Move(dx, dy);
        }

        public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons mb)
        {
            int nComment = CommentNodes;
            // With a comment, node 0 drags the comment and node 3 is frame node 2.
            return (i < nComment) ? comment.MoveNode(0, dx, dy, ptM, mb) : framedcontrol.MoveNode(i - nComment, dx, dy, ptM, mb);
        }

        // Registry layout, 14 strings: 0 version, 1 id, 2 parent id, 3 text, 4 to 6 font, 7 to 10 colour
        // as ARGB, 11 and 12 the comment's middle point, 13 its angle in radians; the framed control
        // goes under name + "_FC".
        public void IntoRegistry(RegistryKey regkey, string name)
        {
            string[] items = new string[14] { version.ToString(), id.ToString(), idParent.ToString(),
                comment.Text ?? "", comment.Font.Name, comment.Font.SizeInPoints.ToString(), ((int)comment.Font.Style).ToString(),
                comment.Color.A.ToString(), comment.Color.R.ToString(), comment.Color.G.ToString(), comment.Color.B.ToString(),
                comment.AnchorPoint.X.ToString(), comment.AnchorPoint.Y.ToString(), comment.Angle.ToString("R") };
            regkey.SetValue(name, items, RegistryValueKind.MultiString);
            framedcontrol.IntoRegistry(regkey, name + "_FC");
        }

        public static CommentedControl FromRegistry(Form form, RegistryKey regkey, string name, Control ctrl)
        {
            string[] items = (string[])regkey.GetValue(name);
            // Only version 605 is accepted.
            if (items == null || items.Length < 14 || Convert.ToInt32(items[0]) != 605)
            {
                return null;
            }
            // A record whose framed control cannot be read gives null, even when the comment's
            // strings are valid.
            FramedControl fc = FramedControl.FromRegistry(regkey, name + "_FC", ctrl);
            if (fc == null)
            {
                return null;
            }
            return new CommentedControl(form, fc, Convert.ToInt64(items[1]), Convert.ToInt64(items[2]), Auxi_Convert.ToPoint(items, 11),
                items[3], Auxi_Convert.ToFont(items, 4), Convert.ToDouble(items[13]), Auxi_Convert.ToColor(items, 7));
        }

        // The comment first, then the framed control.
        public void IntoFile(BinaryWriter bw)
        {
            bw.Write(version);
            bw.Write(id);
            bw.Write(idParent);
            // The order must match FromFile.
            bw.Write(comment.Text ?? "");
            Auxi_IO.Write_Font(bw, comment.Font);
            Auxi_IO.Write_Color(bw, comment.Color);
            Auxi_IO.Write_Point(bw, comment.AnchorPoint);
            bw.Write(comment.Angle);
            framedcontrol.IntoFile(bw);
        }

        public static CommentedControl FromFile(Form form, BinaryReader br, Control ctrl)
        {
            // On a wrong version only these four bytes are consumed.
            if (br.ReadInt32() != 605)
            {
                return null;
            }
            long idCC = br.ReadInt64();
            long idParentCC = br.ReadInt64();
            string text = br.ReadString();
            Font font = Auxi_IO.Read_Font(br);
            Color color = Auxi_IO.Read_Color(br);
            Point ptAnchor = Auxi_IO.Read_Point(br);
            double angle = br.ReadDouble();
            // The framed control follows the comment's fields, as IntoFile writes them.
            FramedControl fc = FramedControl.FromFile(br, ctrl);
            if (fc == null)
            {
                return null;
            }
            return new CommentedControl(form, fc, idCC, idParentCC, ptAnchor, text, font, angle, color);
        }
    }
}
