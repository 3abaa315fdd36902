using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A scale of texts along a line beside a related rectangle (for example, the plotting area
    /// of a bar chart): the line spans one side of the rectangle, which is cut into as many equal
    /// parts as there are texts; each text stands at the middle of its part, the ticks at the
    /// ends of the parts. The line, the ticks and the texts are shown separately, but one of them
    /// always stays. The Mover moves the scale only across its line; its comments are moved on
    /// their own and follow the line.
    /// </summary>
    public class TextScale : GraphicalObject
    {
        private static int maxTicksLen = 20;
        private Form form;
        private Form_TextScaleParams formParams;   // the tuning form while it is open
        private Immutable immutableParams;
        private Rectangle rcRelated;
        private LineDir dirLine;
        private int nLine;          // y of a horizontal line, x of a vertical one
        private string[] texts;
        private bool bShowLine = true;
        private bool bShowTicks = true;
        private bool bShowTexts = true;
        private Color clrLine;
        private int lenTicks = 5;
        // N: ticks toward the smaller coordinate (up from a horizontal line, left from a vertical
        // one), S: toward the greater one
        private Side sideTicks;
        private Font font;
        private Color clrTexts;
        private bool bReversed;     // texts drawn from the end of the line to its start
        private TextBasis basis;    // the point of each text placed at its point on the line...
        private int dxBasis, dyBasis;   // ...shifted by these pixels
        private double angleTexts;  // radians, counterclockwise
        private List<CommentToRect> comments = new List<CommentToRect>();

        // A horizontal line lies on the bottom of the rectangle with the ticks and the texts under
        // it; a vertical line lies on its left side with the ticks and the texts to the left.
        public TextScale(Form frm, Rectangle rc, LineDir dir, string[] txts)
        {
            id = Auxi_Common.UniqueID;
            form = frm;
            rcRelated = rc;
            dirLine = dir;
            texts = (txts == null) ? new string[0] : txts;
            font = frm.Font;
            clrLine = frm.ForeColor;
            clrTexts = frm.ForeColor;
            if (dir == LineDir.Hor)
            {
                nLine = rc.Bottom;
                sideTicks = Side.S;
                basis = TextBasis.N;
                dyBasis = lenTicks + 2;
            }
            else
            {
                nLine = rc.Left;
                sideTicks = Side.N;
                basis = TextBasis.E;
                dxBasis = -(lenTicks + 2);
            }
        }
        public Form ParentForm { get { return form; } }
        public Form_TextScaleParams ParamsForm
        {
            get { return formParams; }
            set { formParams = value; }
        }
        public Immutable ImmutableParams
        {
            get { return immutableParams; }
            set { immutableParams = value; }
        }
        public LineDir LineDirection { get { return dirLine; } }
        public Rectangle RelatedRect { get { return rcRelated; } }
        // the rectangle of the line, one pixel thick; the comments are tied to it
        public Rectangle LineRect
        {
            get
            {
                return (dirLine == LineDir.Hor) ? new Rectangle(rcRelated.Left, nLine, rcRelated.Width, 1)
                                                : new Rectangle(nLine, rcRelated.Top, 1, rcRelated.Height);
            }
        }
        // the area of the line and of the shown ticks and texts
        public Rectangle Frame
        {
            get
            {
                Rectangle rc = LineRect;
                if (bShowTicks)
                {
                    Rectangle rcTicks = rc;
                    rcTicks.Offset(new Point(TickVector));
                    rc = Rectangle.Union(rc, rcTicks);
                }
                if (bShowTexts)
                {
                    for (int i = 0; i < texts.Length; i++) rc = Rectangle.Union(rc, TextRect(i));
                }
                return rc;
            }
        }
        // The last shown part of the line, the ticks and the texts cannot be hidden.
        public bool ShowLine
        {
            get { return bShowLine; }
            set { if (value || bShowTicks || bShowTexts) bShowLine = value; }
        }
        public bool ShowTicks
        {
            get { return bShowTicks; }
            set { if (value || bShowLine || bShowTexts) bShowTicks = value; }
        }
        public bool ShowTexts
        {
            get { return bShowTexts; }
            set { if (value || bShowLine || bShowTicks) bShowTexts = value; }
        }
        // the colour of the line and the ticks
        public Color LineColor
        {
            get { return clrLine; }
            set { clrLine = value; }
        }
        // from 0 to 20 pixels
        public int TicksLen
        {
            get { return lenTicks; }
            set { lenTicks = Math.Min(Math.Max(0, value), maxTicksLen); }
        }
        public Side TicksSide { get { return sideTicks; } }
        public void FlipTicks()
        {
            sideTicks = (sideTicks == Side.N) ? Side.S : Side.N;
        }
        public Font Font
        {
            get { return font; }
            set { font = value; }
        }
        public Color TextsColor
        {
            get { return clrTexts; }
            set { clrTexts = value; }
        }
        // The first text goes to the other end of the line, the last to its start.
        public void FlipTextsDrawingDirection()
        {
            bReversed = !bReversed;
        }
        public TextBasis TextsBasis { get { return basis; } }
        public int TextsBasisXshift
        {
            get { return dxBasis; }
            set { dxBasis = value; }
        }
        public int TextsBasisYshift
        {
            get { return dyBasis; }
            set { dyBasis = value; }
        }
        // the basis point of the texts and its shift from their points on the line
        public void TextsPositioning(TextBasis tb, int dx, int dy)
        {
            basis = tb;
            dxBasis = dx;
            dyBasis = dy;
        }
        // degrees, counterclockwise
        public double TextsAngle { get { return Auxi_Convert.RadianToDegree(angleTexts); } }
        public double TextsAngle_Radian
        {
            get { return angleTexts; }
            set { angleTexts = Auxi_Common.LimitedRadian(value); }
        }
        public List<CommentToRect> Comments { get { return comments; } }
        public void AddComment(CommentToRect comment)
        {
            comment.ParentID = id;
            comments.Add(comment);
        }
        public void RemoveComment(int i)
        {
            if (0 <= i && i < comments.Count) comments.RemoveAt(i);
        }
        // The line keeps its distance from the nearer of the two sides along it; its ends go with
        // the rectangle, and the comments follow the line.
        public void NewRelatedRect(Rectangle rc)
        {
            if (dirLine == LineDir.Hor)
            {
                nLine = NewCoordinate(nLine, rcRelated.Top, rcRelated.Bottom, rc.Top, rc.Bottom);
            }
            else
            {
                nLine = NewCoordinate(nLine, rcRelated.Left, rcRelated.Right, rc.Left, rc.Right);
            }
            rcRelated = rc;
            InformComments();
        }
        private static int NewCoordinate(int v, int lowOld, int highOld, int lowNew, int highNew)
        {
            return (v - lowOld <= highOld - v) ? lowNew + (v - lowOld) : highNew + (v - highOld);
        }
        private void InformComments()
        {
            Rectangle rc = LineRect;
            foreach (CommentToRect comment in comments) comment.NewRectParams(rc);
        }
        // the point at num / den of the line from its start
        private Point LinePoint(int num, int den)
        {
            return (dirLine == LineDir.Hor) ? new Point(rcRelated.Left + rcRelated.Width * num / den, nLine)
                                            : new Point(nLine, rcRelated.Top + rcRelated.Height * num / den);
        }
        // the point of text i on the line: the middle of its part
        private Point TextPoint(int i)
        {
            int k = bReversed ? texts.Length - 1 - i : i;
            return LinePoint(2 * k + 1, 2 * texts.Length);
        }
        private Point TextBasisPoint(int i)
        {
            return TextPoint(i) + new Size(dxBasis, dyBasis);
        }
        private Size TickVector
        {
            get
            {
                int len = (sideTicks == Side.N) ? -lenTicks : lenTicks;
                return (dirLine == LineDir.Hor) ? new Size(0, len) : new Size(len, 0);
            }
        }
        // the rectangle around text i turned around its basis point
        private Rectangle TextRect(int i)
        {
            return Auxi_Geometry.TextRect(form, texts[i], font, TextsAngle, TextBasisPoint(i), basis);
        }
        public void Draw(Graphics grfx)
        {
            using (Pen pen = new Pen(clrLine))
            {
                if (bShowLine) grfx.DrawLine(pen, LinePoint(0, 1), LinePoint(1, 1));
                if (bShowTicks && lenTicks > 0)
                {
                    int nParts = Math.Max(1, texts.Length);
                    for (int i = 0; i <= nParts; i++)
                    {
                        Point pt = LinePoint(i, nParts);
                        grfx.DrawLine(pen, pt, pt + TickVector);
                    }
                }
            }
            if (bShowTexts)
            {
                for (int i = 0; i < texts.Length; i++)
                {
                    Auxi_Drawing.DrawText(grfx, texts[i], font, TextsAngle, clrTexts, TextBasisPoint(i), basis);
                }
            }
            foreach (CommentToRect comment in comments) comment.Draw(grfx);
        }
        // The frame, a bit thicker across the line, moves the scale across the line only.
        public override void DefineCover()
        {
            Rectangle rc = Frame;
            if (dirLine == LineDir.Hor)
            {
                rc.Inflate(0, 3);
                cover = new Cover(new CoverNode[] { new CoverNode(0, rc, MovementFreedom.NS, Cursors.SizeNS) });
            }
            else
            {
                rc.Inflate(3, 0);
                cover = new Cover(new CoverNode[] { new CoverNode(0, rc, MovementFreedom.WE, Cursors.SizeWE) });
            }
        }
        // Only the shift across the line counts.
        public override void Move(int dx, int dy)
        {
            nLine += (dirLine == LineDir.Hor) ? dy : dx;
            InformComments();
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
