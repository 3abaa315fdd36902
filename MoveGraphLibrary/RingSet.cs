using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// Rings around one centre with the free comments of the whole set. The left button moves the
    /// set, the right one rotates its rings.
    /// </summary>
    public class RingSet : GraphicalObject
    {
        private Form form;
        private List<RingArea> rings = new List<RingArea>();
        private List<CommentToRing> comments = new List<CommentToRing>();
        private bool bShowBorders = false;
        private Color clrBorders = Color.DarkGray;
        private Immutable immutableParams;
        private Form_RingSetParams formParams;     // the tuning form open for this set, null when there is none

        // One ring for each array of values: the first ring starts at rInner, every ring has the
        // same width and the next one starts a gap further out.
        public RingSet(Form frm, Point ptC, int rInner, int width, int gap, double[][] values)
        {
            id = Auxi_Common.UniqueID;
            form = frm;
            int nr = rInner;
            foreach (double[] vals in values)
            {
                RingArea ring = new RingArea(form, ptC, nr + width, nr, vals);
                ring.ParentID = id;
                rings.Add(ring);
                nr = ring.OuterRadius + gap;
            }
        }
        // from the inner ring outward
        public List<RingArea> Rings { get { return rings; } }
        public List<CommentToRing> Comments { get { return comments; } }
        public bool ShowBorders
        {
            set { bShowBorders = value; }
            get { return bShowBorders; }
        }
        public Color BorderColor
        {
            set { clrBorders = value; }
            get { return clrBorders; }
        }
        public Immutable ImmutableParams
        {
            set { immutableParams = value; }
            get { return immutableParams; }
        }
        public Form_RingSetParams ParamsForm
        {
            set { formParams = value; }
            get { return formParams; }
        }
        // the free comments are placed from the border of the outer ring
        private int OuterRadius { get { return rings[rings.Count - 1].OuterRadius; } }
        // angleDeg (counterclockwise from the east) and distance give the place from the border of the outer ring
        public void AddComment(double angleDeg, double distance, string text, Font font, double textAngleDeg, Color clr)
        {
            CommentToRing cmnt = new CommentToRing(form, rings[0].Center, OuterRadius, angleDeg, distance, text, font,
                textAngleDeg, clr);
            cmnt.ParentID = id;
            comments.Add(cmnt);
        }
        public bool RemoveComment(int iCmnt)
        {
            if (0 <= iCmnt && iCmnt < comments.Count)
            {
                comments.RemoveAt(iCmnt);
                return true;
            }
            return false;
        }
        // all the sectors first, so no ring covers the texts of its neighbour
        public void Draw(Graphics grfx)
        {
            foreach (RingArea ring in rings) ring.DrawSectors(grfx, bShowBorders, clrBorders);
            foreach (RingArea ring in rings) ring.DrawComments(grfx);
            foreach (CommentToRing cmnt in comments) cmnt.Draw(grfx);
        }
        // Going outward, the hole inside each ring lets the mouse through to the objects below and
        // the ring itself is caught.
        public override void DefineCover()
        {
            CoverNode[] nodes = new CoverNode[2 * rings.Count];
            for (int i = 0; i < rings.Count; i++)
            {
                nodes[2 * i] = new CoverNode(2 * i, rings[i].Center, rings[i].InnerRadius, MovementFreedom.Transparent);
                nodes[2 * i + 1] = new CoverNode(2 * i + 1, rings[i].Center, rings[i].OuterRadius, Cursors.SizeAll);
            }
            cover = new Cover(nodes);
        }
        // the rings inform their sector comments, the free comments follow the outer ring
        public override void Move(int dx, int dy)
        {
            foreach (RingArea ring in rings) ring.Move(dx, dy);
            foreach (CommentToRing cmnt in comments) cmnt.NewCircleParams(rings[0].Center, OuterRadius);
        }
        public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons mb)
        {
            if (mb == MouseButtons.Left)
            {
                Move(dx, dy);
                return true;
            }
            if (mb == MouseButtons.Right)
            {
                // the turn of the mouse around the centre since its last point turns all the rings
                Point ptC = rings[0].Center;
                double delta = Auxi_Geometry.TurnAngle(ptC, ptM, dx, dy);
                foreach (RingArea ring in rings) ring.StartingAngle = ring.StartingAngle + delta;
                return true;
            }
            return false;
        }
    }
}
