using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A text placed by its middle point and turned by an angle: the base of the comments. The
    /// left button moves it, the right button turns it around its middle.
    /// </summary>
    public abstract class CommentBase : GraphicalObject
    {
        protected Form form;        // the form on which the text is drawn and measured
        protected Point ptAnchor;   // the middle of the text
        protected string text;
        protected Font font;
        protected Color color;
        protected double angle;     // radians, counterclockwise
        protected bool bVisible = true;
        protected int version = 605;

        protected CommentBase(Form frm, Point pt, string txt, Font fnt, double angleRadian, Color clr)
        {
            id = Auxi_Common.UniqueID;
            form = frm;
            ptAnchor = pt;
            text = txt;
            font = fnt;
            angle = Auxi_Common.LimitedRadian(angleRadian);
            color = clr;
        }

        public virtual string Text
        {
            get { return text; }
            set { text = value; }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        // Radians, counterclockwise.
        public double Angle
        {
            get { return angle; }
            set { angle = Auxi_Common.LimitedRadian(value); }
        }

        // The middle of the text.
        public Point AnchorPoint
        {
            get { return ptAnchor; }
        }

        public bool Visible
        {
            get { return bVisible; }
            set { bVisible = value; }
        }

        public void Draw(Graphics grfx)
        {
            if (bVisible && !string.IsNullOrEmpty(Text))
            {
                Auxi_Drawing.DrawText(grfx, Text, font, Auxi_Convert.RadianToDegree(angle), color, ptAnchor, TextBasis.M);
            }
        }

        // The rectangle around the turned text.
        public override void DefineCover()
        {
            cover = new Cover(Auxi_Geometry.TextRect(form, string.IsNullOrEmpty(Text) ? " " : Text, font,
                Auxi_Convert.RadianToDegree(angle), ptAnchor, TextBasis.M), Resizing.None);
        }

        public override void Move(int dx, int dy)
        {
            ptAnchor += new Size(dx, dy);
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
                Angle = angle + Auxi_Geometry.TurnAngle(ptAnchor, ptM, dx, dy);
                return true;
            }
            return false;
        }
    }
}
