using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// Controls and rectangles that the mouse moves as one, caught by the rectangles or by a
    /// band around the controls.
    /// </summary>
    public class LinkedRectangles : GraphicalObject
    {
        private Control[] controls;
        private List<Rectangle> rects = new List<Rectangle>();
        private int band = 4;

        public LinkedRectangles(params Control[] ctrls)
        {
            id = Auxi_Common.UniqueID;
            controls = ctrls;
        }

        public void Add(Rectangle rc)
        {
            rects.Add(rc);
        }

        public override void DefineCover()
        {
            List<CoverNode> nodes = new List<CoverNode>();
            foreach (Control ctrl in controls)
            {
                Rectangle rc = ctrl.Bounds;
                rc.Inflate(band, band);
                nodes.Add(new CoverNode(nodes.Count, rc, Cursors.SizeAll));
            }
            foreach (Rectangle rc in rects)
            {
                nodes.Add(new CoverNode(nodes.Count, rc, Cursors.SizeAll));
            }
            cover = new Cover(nodes.ToArray());
        }

        public override void Move(int dx, int dy)
        {
            foreach (Control ctrl in controls)
            {
                ctrl.Location += new Size(dx, dy);
            }
            for (int i = 0; i < rects.Count; i++)
            {
                rects[i] = new Rectangle(rects[i].Location + new Size(dx, dy), rects[i].Size);
            }
        }

        public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons mb)
        {
            if (mb == MouseButtons.Left)
            {
                Move(dx, dy);
                return true;
            }
            return false;
        }
    }
}
