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
        // A text scale under an undrawn rectangle; a right click on it opens its tuning form.
        private TextScale scaleText;
        private Point ptMouse_Down;

        public Form_Main()
        {
            Text = "Theory of moveable objects";
            ClientSize = new Size(800, 600);
            DoubleBuffered = true;

            frame = new SimpleFrame(new RectangleF(40, 40, 260, 180), Color.Blue);
            text = new TextM(this, new Point(70, 90), "Text inside the frame");
            frame.Elements.Add(text);
            scaleText = new TextScale(this, new Rectangle(400, 440, 360, 120), LineDir.Hor,
                new string[] { "Spring", "Summer", "Autumn", "Winter" });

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
            foreach (CommentToRect comment in scaleText.Comments)
            {
                if (comment.Visible) mover.Add(comment);
            }
            mover.Add(scaleText);
            mover.Add(text);
            mover.Add(frame);
        }

        private void OnMouseDown(object sender, MouseEventArgs mea)
        {
            ptMouse_Down = mea.Location;
            mover.Catch(mea.Location, mea.Button);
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
            if (mover.Release() && mea.Button == MouseButtons.Right
                && Auxi_Geometry.Distance(ptMouse_Down, mea.Location) <= 3
                && mover[mover.WasCaughtObject].Source == scaleText && scaleText.ParamsForm == null)
            {
                Form_TextScaleParams form = new Form_TextScaleParams(null);
                form.InitParams(scaleText, "Text scale", RenewMover);
                form.Changed += delegate { Invalidate(); };
                form.Show();
            }
        }

        private void OnPaint(object sender, PaintEventArgs pea)
        {
            Graphics grfx = pea.Graphics;
            frame.Draw(grfx);
            text.Draw(grfx);
            scaleText.Draw(grfx);
        }
    }
}
