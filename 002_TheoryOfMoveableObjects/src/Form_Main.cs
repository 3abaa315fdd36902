using System;
using System.Collections.Generic;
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
        // A titled frame that moves a group of controls; each control is also moved and resized on its own.
        private DependentFrame dframe;
        private TextBox textName;
        private ListBox listItems;
        private CheckBox checkItem;
        // Numeric scale; a right click on it opens its tuning form.
        private Scale scale;
        private Point ptMouseDown;

        public Form_Main()
        {
            Text = "Theory of moveable objects";
            ClientSize = new Size(800, 600);
            DoubleBuffered = true;

            frame = new SimpleFrame(new RectangleF(40, 40, 260, 180), Color.Blue);
            text = new TextM(this, new Point(70, 90), "Text inside the frame");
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
            dframe = new DependentFrame(this, new List<DependentFrameElement> {
                new DependentFrameElement(new CommentedControl(this, textName, Side.N, StringAlignment.Near, "Name")),
                new DependentFrameElement(listItems), new DependentFrameElement(checkItem) }, new Spaces(this), "Dependent frame");
            scale = new Scale(this, new Rectangle(450, 280, 240, 280), LineDir.Ver, 700, 100, 0);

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
            dframe.IntoMover(mover, mover.Count);
            foreach (CommentToRect comment in scale.Comments)
            {
                if (comment.Visible)
                {
                    mover.Add(comment);
                }
            }
            mover.Add(scale);
        }

        private void OnMouseDown(object sender, MouseEventArgs mea)
        {
            ptMouseDown = mea.Location;
            mover.Catch(mea.Location, mea.Button);
        }

        private void OnMouseMove(object sender, MouseEventArgs mea)
        {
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

        private void OnMouseUp(object sender, MouseEventArgs mea)
        {
            if (mover.Release() && mea.Button == MouseButtons.Right && Auxi_Geometry.Distance(ptMouseDown, mea.Location) <= 3
                && mover[mover.WasCaughtObject].Source is Scale && scale.VerParamsForm == null)
            {
                Form_VerScaleParams form = new Form_VerScaleParams(null);
                form.InitParams(scale, "Numeric scale", RenewMover);
                form.Changed += OnScaleChanged;
                form.Show(this);
            }
        }

        private void OnScaleChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void OnPaint(object sender, PaintEventArgs pea)
        {
            Graphics grfx = pea.Graphics;
            frame.Draw(grfx);
            text.Draw(grfx);
            dframe.Draw(grfx);
            scale.Draw(grfx);
        }
    }
}
