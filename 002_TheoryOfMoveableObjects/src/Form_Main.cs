using System;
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
        private Point ptMouse_Down;
        private SimpleFrame frame;
        private TextM text;
        private PieChart pie;

        public Form_Main()
        {
            Text = "Theory of moveable objects";
            ClientSize = new Size(800, 600);
            DoubleBuffered = true;

            frame = new SimpleFrame(new RectangleF(40, 40, 260, 180), Color.Blue);
            text = new TextM(this, new Point(70, 90), "Text inside the frame");
            frame.Elements.Add(text);

            pie = new PieChart(this, new Point(190, 430), 100, new double[] { 3, 5, 2, 7, 4 });
            pie.AddComment(new CommentToCircle(this, pie.Center, pie.Radius, -90, 20, "Pie chart", Font, 0, ForeColor));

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
            foreach (CommentToCircleSector cmnt in pie.SectorComments) if (cmnt.Visible) mover.Add(cmnt);
            foreach (CommentToCircle cmnt in pie.Comments) if (cmnt.Visible) mover.Add(cmnt);
            mover.Add(pie);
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

        // A right click that does not move opens the tuning form of the object, one at a time.
        private void OnMouseUp(object sender, MouseEventArgs mea)
        {
            if (!mover.Release() || mea.Button != MouseButtons.Right || Auxi_Geometry.Distance(ptMouse_Down, mea.Location) > 3)
            {
                return;
            }
            GraphicalObject obj = mover[mover.WasCaughtObject].Source;
            if (obj == pie)
            {
                if (pie.ParamsForm == null)
                {
                    Form_PieChartParams form = new Form_PieChartParams(null);
                    form.InitParams(pie, "Pie chart", RenewMover);
                    form.Changed += OnParamsChanged;
                    form.Show();
                }
                else
                {
                    pie.ParamsForm.BringToFront();
                }
            }
        }

        private void OnParamsChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void OnPaint(object sender, PaintEventArgs pea)
        {
            Graphics grfx = pea.Graphics;
            frame.Draw(grfx);
            text.Draw(grfx);
            pie.Draw(grfx);
        }
    }
}
