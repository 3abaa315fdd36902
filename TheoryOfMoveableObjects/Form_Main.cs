/*
 * Builds a window whose framed text, group of controls, ring set, pie chart and bar chart are all
 * dragged through one Mover. The constructor creates the objects and then fills the mover. The
 * mouse handlers pass each press, move and release to the mover and repaint after any move.
 * RenewMover rebuilds the mover's list from scratch, and every tuning dialog is also handed
 * RenewMover to call back. A right click released within 3 pixels of its press opens, or brings
 * forward, the dialog of the caught chart or bar chart scale, and any change a dialog reports
 * repaints the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MoveGraphLibrary;

namespace TheoryOfMoveableObjects
{
    /// <summary>
    /// The main form, which is also the library's example: every object on it is moved by one
    /// Mover. A right click that does not move on a chart or a scale opens its tuning form.
    /// </summary>
    public class Form_Main : Form
    {
        /// <summary>
        /// The one mover for everything on the form; its list order decides which object a press
        /// catches where objects overlap.
        /// </summary>
        private Mover mover;
        /// <summary>
        /// Where the last press happened; the release compares against it to tell a click from a
        /// drag.
        /// </summary>
        private Point ptMouse_Down;
        private SimpleFrame frame;
        private TextM text;
        // A titled frame that moves a group of controls; each control is also moved and resized on its own.
        private DependentFrame dframe;
        private TextBox textName;
        private ListBox listItems;
        private CheckBox checkItem;
        private RingSet ringset;
        private PieChart pie;
        private BarChart barchart;

        public Form_Main()
        {
            Text = "Theory of moveable objects";
            ClientSize = new Size(960, 700);
            // Double buffering keeps the form from flickering, since it is repainted on every
            // mouse move that shifts an object.
            DoubleBuffered = true;

            frame = new SimpleFrame(new RectangleF(40, 40, 260, 180), Color.Blue);
            text = new TextM(this, new Point(70, 90), "Text inside the frame");
            // The text becomes an element of the frame, but in the mover it is listed before the
            // frame, so a press on the text catches the text.
            frame.Elements.Add(text);

            textName = new TextBox();
            textName.MinimumSize = new Size(60, 0);     // the width can change
            textName.MaximumSize = new Size(240, 0);
            listItems = new ListBox();
            listItems.IntegralHeight = false;
            listItems.Items.AddRange(new object[] { "Frame", "Title", "Controls" });
            listItems.MinimumSize = new Size(60, 40);   // both sizes can change
            listItems.MaximumSize = new Size(300, 240);
            checkItem = new CheckBox();
            checkItem.Text = "Check box";
            Control[] ctrls = new Control[] { textName, listItems, checkItem };
            Controls.AddRange(ctrls);
            textName.Location = new Point(380, 80);
            Auxi_Controls.EvenControls(ctrls, Side.S, 10);
            // The text box goes in with the comment "Name" on its upper side; the list box and the
            // check box go in without comments.
            dframe = new DependentFrame(this, new List<DependentFrameElement> {
                new DependentFrameElement(new CommentedControl(this, textName, Side.N, StringAlignment.Near, "Name")),
                new DependentFrameElement(listItems), new DependentFrameElement(checkItem) }, new Spaces(this), "Dependent frame");

            ringset = new RingSet(this, new Point(790, 160), 40, 30, 8,
                new double[][] { new double[] { 3, 5, 2, 4 }, new double[] { 6, 1, 3 } });
            ringset.AddComment(90, 15, "Ring set", Font, 0, Color.DarkGreen);

            pie = new PieChart(this, new Point(190, 430), 100, new double[] { 3, 5, 2, 7, 4 });
            pie.AddComment(new CommentToCircle(this, pie.Center, pie.Radius, -90, 20, "Pie chart", Font, 0, ForeColor));

            barchart = new BarChart(this, new Rectangle(470, 330, 410, 290),
                new double[][] { new double[] { 12, 25, 18, 7 }, new double[] { 8, 30, 22, -4 }, new double[] { 15, 20, 10, 5 } },
                new string[] { "Spring", "Summer", "Autumn", "Winter" });
            // As the tests show, the two numbers are parts of the area's width and height from its
            // top left corner: x 470 + 0.5 * 410 = 675 and y 330 - 0.08 * 290, about 307, just
            // above the area.
            barchart.AddComment(0.5, -0.08, "Bar chart", Font, 0, Color.DarkBlue);

            mover = new Mover(this);
            mover.Clipping = Clipping.Safe;
            // RenewMover must run only after the mover and all the objects exist, since it reads
            // the comments of each object.
            RenewMover();

            MouseDown += OnMouseDown;
            MouseMove += OnMouseMove;
            MouseUp += OnMouseUp;
            Paint += OnPaint;
        }

        // Small objects come before the objects around them, so they are caught first; only
        // visible comments go in.
        private void RenewMover()
        {
            // Clearing first lets this method run again at any time without leaving duplicates or
            // comments that are no longer shown.
            mover.Clear();
            mover.Add(text);
            mover.Add(frame);
            // The dependent frame and its controls are inserted at the current end of the list,
            // after the text and the simple frame.
            dframe.IntoMover(mover, mover.Count);
            foreach (RingArea ring in ringset.Rings)
            {
                // Hidden comments are left out, so a press on the place of an invisible comment
                // cannot catch it.
                foreach (CommentToRingSector cmnt in ring.Comments) if (cmnt.Visible) mover.Add(cmnt);
            }
            foreach (CommentToRing cmnt in ringset.Comments) if (cmnt.Visible) mover.Add(cmnt);
            mover.Add(ringset);
            foreach (CommentToCircleSector cmnt in pie.SectorComments) if (cmnt.Visible) mover.Add(cmnt);
            foreach (CommentToCircle cmnt in pie.Comments) if (cmnt.Visible) mover.Add(cmnt);
            mover.Add(pie);
            foreach (CommentToRect cmnt in barchart.Comments) if (cmnt.Visible) mover.Add(cmnt);
            // A hidden scale is not registered, and neither are its comments, so after a scale is
            // shown or hidden the list has to be rebuilt.
            if (barchart.ShowNumScale)
            {
                foreach (CommentToRect cmnt in barchart.NumScale.Comments) if (cmnt.Visible) mover.Add(cmnt);
                mover.Add(barchart.NumScale);
            }
            if (barchart.ShowTextScale)
            {
                foreach (CommentToRect cmnt in barchart.TextScale.Comments) if (cmnt.Visible) mover.Add(cmnt);
                mover.Add(barchart.TextScale);
            }
            // The chart comes last, so that presses on its comments and scales are caught before
            // the chart.
            mover.Add(barchart);
        }

        private void OnMouseDown(object sender, MouseEventArgs mea)
        {
            ptMouse_Down = mea.Location;
            mover.Catch(mea.Location, mea.Button, true);
        }

        private void OnMouseMove(object sender, MouseEventArgs mea)
        {
            // The repaint happens only when the mover reports a move, so a plain mouse move over
            // the form draws nothing.
            if (mover.Move(mea.Location))
            {
                // A control of the frame, moved or resized on its own, takes the frame with it.
                if (mover[mover.CaughtObject].Source.ParentID == dframe.ID)
                {
                    dframe.UpdateFrame();
                }
                Invalidate();
            }
        }

        // A right click that does not move opens the tuning form of the object, one at a time.
        private void OnMouseUp(object sender, MouseEventArgs mea)
        {
            // Release is called first, so the mover lets go on every button; a false result, a
            // button other than the right one, or more than 3 pixels of travel since the press (a
            // drag, not a click) ends the handler here.
            if (!mover.Release() || mea.Button != MouseButtons.Right || Auxi_Geometry.Distance(ptMouse_Down, mea.Location) > 3)
            {
                return;
            }
            // The index of the object just released picks its mover element, whose Source is then
            // compared by reference with each object below.
            GraphicalObject obj = mover[mover.WasCaughtObject].Source;
            if (obj == ringset)
            {
                // An open dialog is kept in ParamsForm, so a second right click only brings that
                // dialog forward instead of opening another.
                if (ringset.ParamsForm == null)
                {
                    Form_RingSetParams form = new Form_RingSetParams(null);
                    // InitParams ties the dialog to the ring set and takes RenewMover to call
                    // back; the Changed handler repaints this form.
                    form.InitParams(ringset, "Ring set", RenewMover);
                    form.Changed += OnParamsChanged;
                    form.Show();
                }
                else
                {
                    ringset.ParamsForm.BringToFront();
                }
            }
            else if (obj == pie)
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
            else if (obj == barchart)
            {
                if (barchart.ParamsForm == null)
                {
                    Form_BarChartParams form = new Form_BarChartParams(null);
                    form.InitParams(barchart, "Bar chart", RenewMover);
                    form.Changed += OnParamsChanged;
                    form.Show();
                }
                else
                {
                    barchart.ParamsForm.BringToFront();
                }
            }
            else if (obj == barchart.NumScale)
            {
                // The numeric scale keeps its dialog in VerParamsForm and gets the dialog for
                // vertical scales.
                if (barchart.NumScale.VerParamsForm == null)
                {
                    Form_VerScaleParams form = new Form_VerScaleParams(null);
                    form.InitParams(barchart.NumScale, "Numeric scale", RenewMover);
                    form.Changed += OnParamsChanged;
                    form.Show();
                }
                else
                {
                    barchart.NumScale.VerParamsForm.BringToFront();
                }
            }
            else if (obj == barchart.TextScale)
            {
                if (barchart.TextScale.ParamsForm == null)
                {
                    Form_TextScaleParams form = new Form_TextScaleParams(null);
                    form.InitParams(barchart.TextScale, "Text scale", RenewMover);
                    form.Changed += OnParamsChanged;
                    form.Show();
                }
                else
                {
                    barchart.TextScale.ParamsForm.BringToFront();
                }
            }
        }

        private void OnParamsChanged(object sender, EventArgs e)
        {
            // Repaints the whole form so that any change made through a dialog shows at once.
            Invalidate();
        }

        private void OnPaint(object sender, PaintEventArgs pea)
        {
            Graphics grfx = pea.Graphics;
            // Painting runs from back to front, the reverse of the mover's order; the frame is
            // drawn before its text so the text lies on top.
            frame.Draw(grfx);
            text.Draw(grfx);
            dframe.Draw(grfx);
            ringset.Draw(grfx);
            pie.Draw(grfx);
            barchart.Draw(grfx);
        }
    }
}
