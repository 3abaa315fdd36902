using System.Drawing;
using System.Windows.Forms;
using MoveGraphLibrary;

namespace TheoryOfMoveableObjects
{
    /// <summary>
    /// The main form, which is also the library's example: every object on it is moved by one
    /// Mover.
    /// </summary>
    public class Form_Main : Form
    {
        private Mover mover;
        private SimpleFrame frame;
        private TextM text;
        // ring set: a right click that does not move opens its tuning form
        private RingSet ringset;
        private Point ptMouse_Down;

        public Form_Main()
        {
            Text = "Theory of moveable objects";
            ClientSize = new Size(800, 600);
            DoubleBuffered = true;

            frame = new SimpleFrame(new RectangleF(40, 40, 260, 180), Color.Blue);
            text = new TextM(this, new Point(70, 90), "Text inside the frame");
            frame.Elements.Add(text);

            ringset = new RingSet(this, new Point(560, 150), 40, 30, 8,
                new double[][] { new double[] { 3, 5, 2, 4 }, new double[] { 6, 1, 3 } });
            ringset.AddComment(90, 15, "Ring set", Font, 0, Color.DarkGreen);

            mover = new Mover(this);
            mover.Clipping = Clipping.Safe;
            RenewMover();

            MouseDown += OnMouseDown;
            MouseMove += OnMouseMove;
            MouseUp += OnMouseUp;
            Paint += OnPaint;
        }

        // Small objects come before the objects around them, so they are caught first.
        private void RenewMover()
        {
            mover.Clear();
            mover.Add(text);
            mover.Add(frame);
            foreach (RingArea ring in ringset.Rings)
            {
                foreach (CommentToRingSector cmnt in ring.Comments) if (cmnt.Visible) mover.Add(cmnt);
            }
            foreach (CommentToRing cmnt in ringset.Comments) if (cmnt.Visible) mover.Add(cmnt);
            mover.Add(ringset);
        }

        private void OnMouseDown(object sender, MouseEventArgs mea)
        {
            ptMouse_Down = mea.Location;
            mover.Catch(mea.Location, mea.Button, true);
        }

        private void OnMouseMove(object sender, MouseEventArgs mea)
        {
            if (mover.Move(mea.Location))
            {
                Invalidate();
            }
        }

        private void OnMouseUp(object sender, MouseEventArgs mea)
        {
            if (mover.Release() && mea.Button == MouseButtons.Right && Auxi_Geometry.Distance(ptMouse_Down, mea.Location) <= 3
                && mover[mover.WasCaughtObject].Source is RingSet)
            {
                ModifyRingSet();
            }
        }

        // one tuning form at a time
        private void ModifyRingSet()
        {
            if (ringset.ParamsForm == null)
            {
                Form_RingSetParams form = new Form_RingSetParams(null);
                form.InitParams(ringset, "Ring set", RenewMover);
                form.Changed += (s, e) => Invalidate();
                form.Show();
            }
            else
            {
                ringset.ParamsForm.BringToFront();
            }
        }

        private void OnPaint(object sender, PaintEventArgs pea)
        {
            Graphics grfx = pea.Graphics;
            frame.Draw(grfx);
            text.Draw(grfx);
            ringset.Draw(grfx);
        }
    }
}
