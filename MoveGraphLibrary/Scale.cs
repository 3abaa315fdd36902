using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A numeric scale beside a related rectangle: a line along the whole rectangle from ValueLT
    /// (left or top end) to ValueRB (right or bottom end), with its grid, ticks, subticks, numbers
    /// and comments. The left button moves it across its line; an owner moves it with Move and
    /// tells it of a new related rectangle with NewRelatedRect.
    /// </summary>
    public class Scale : GraphicalObject
    {
        private const double eps = 1e-9;    // for the divisions of values by the grid step
        private Form form;
        private Rectangle rcRelated;
        private LineDir dirLine;
        private int coorLine;       // x of a vertical line, y of a horizontal one
        // The end values as they were set; an end adjusted to the grid shows the grid value.
        private double valueLT, valueRB;
        private GridOrigin gridOrigin = GridOrigin.ByMinLines;
        private double step;        // used with GridOrigin.ByStep
        private int minGridLines = 5;
        private bool bAdjustLT = false;
        private bool bAdjustRB = false;
        private string formatValues = "F0";
        private bool bShowLine = true;
        private bool bShowInnerTicks = true;
        private bool bShowEndTicks = true;
        private int ticksLen = 6;
        private int subTicksLen = 3;
        private int subIntervals = 2;
        private TicksSide ticksSide;
        private Color clrLine = Color.Black;
        private bool bShowNumLT = true;
        private bool bShowNumInner = true;
        private bool bShowNumRB = true;
        private Font font;
        private Color clrNumbers = Color.Black;
        private TextBasis rotationCenter;
        private int rotCenterXshift, rotCenterYshift;  // from the number's point on the line
        private double angleNumbers = 0;    // radians, counterclockwise
        private List<CommentToRect> comments = new List<CommentToRect>();
        private Immutable immutableParams;
        private Form_VerScaleParams formParams = null;

        // coor is the x of a vertical line or the y of a horizontal one; the line spans the
        // related rectangle. Ticks and numbers go to the side away from the rectangle's middle.
        public Scale(Form frm, Rectangle rcRel, LineDir dir, int coor, double valLT, double valRB)
        {
            id = Auxi_Common.UniqueID;
            form = frm;
            rcRelated = rcRel;
            dirLine = dir;
            coorLine = coor;
            valueLT = valLT;
            valueRB = valRB;
            font = frm.Font;
            Point ptMiddle = Auxi_Geometry.Middle(rcRel);
            int gap = ticksLen + 2;
            if (dir == LineDir.Ver)
            {
                ticksSide = (coor < ptMiddle.X) ? TicksSide.Left : TicksSide.Right;
                rotationCenter = (ticksSide == TicksSide.Left) ? TextBasis.E : TextBasis.W;
                rotCenterXshift = (ticksSide == TicksSide.Left) ? -gap : gap;
            }
            else
            {
                ticksSide = (coor < ptMiddle.Y) ? TicksSide.Left : TicksSide.Right;
                rotationCenter = (ticksSide == TicksSide.Left) ? TextBasis.S : TextBasis.N;
                rotCenterYshift = (ticksSide == TicksSide.Left) ? -gap : gap;
            }
        }

        public Form ParentForm { get { return form; } }

        public LineDir LineDirection { get { return dirLine; } }

        public Rectangle RelatedRect { get { return rcRelated; } }

        // The line itself: no width for a vertical line, no height for a horizontal one.
        public Rectangle LineRect
        {
            get
            {
                return (dirLine == LineDir.Ver) ? new Rectangle(coorLine, rcRelated.Top, 0, rcRelated.Height)
                    : new Rectangle(rcRelated.Left, coorLine, rcRelated.Width, 0);
            }
        }

        // The line, the ticks and the numbers.
        public Rectangle Frame
        {
            get
            {
                Rectangle rc = LineRect;
                if (bShowInnerTicks || bShowEndTicks)
                {
                    rc = Rectangle.Union(rc, new Rectangle(rc.Location + TickSize(ticksLen), rc.Size));
                }
                foreach (double val in NumbersValues())
                {
                    rc = Rectangle.Union(rc, NumberRect(val));
                }
                return rc;
            }
        }

        public Immutable ImmutableParams
        {
            get { return immutableParams; }
            set { immutableParams = value; }
        }

        // The tuning form open on this scale, null when there is none.
        public Form_VerScaleParams VerParamsForm
        {
            get { return formParams; }
            set { formParams = value; }
        }

        // The ends never get equal values: a value equal to the other end is refused.
        public double ValueLT
        {
            get { return bAdjustLT ? Adjusted(valueLT, valueLT > valueRB) : valueLT; }
            set
            {
                if (value != valueRB)
                {
                    valueLT = value;
                }
            }
        }

        public double ValueRB
        {
            get { return bAdjustRB ? Adjusted(valueRB, valueRB > valueLT) : valueRB; }
            set
            {
                if (value != valueLT)
                {
                    valueRB = value;
                }
            }
        }

        // Returns false when the swap is not allowed.
        public bool SwapEndValues()
        {
            if ((immutableParams & Immutable.ValuesSwap) != 0)
            {
                return false;
            }
            double val = valueLT;
            valueLT = valueRB;
            valueRB = val;
            return true;
        }

        public GridOrigin GridOrigin
        {
            get { return gridOrigin; }
            set
            {
                // The step found by the lines goes on as the set step.
                if (value == GridOrigin.ByStep && gridOrigin == GridOrigin.ByMinLines)
                {
                    step = StepByMinLines();
                }
                gridOrigin = value;
            }
        }

        // Only a positive step is taken.
        public double GridStep
        {
            get { return (gridOrigin == GridOrigin.ByStep) ? step : StepByMinLines(); }
            set
            {
                if (value > 0)
                {
                    step = value;
                }
            }
        }

        public int MinGridLines
        {
            get { return minGridLines; }
            set { minGridLines = value; }
        }

        // An adjusted end goes outward to the nearest grid line.
        public bool AdjustLT
        {
            get { return bAdjustLT; }
            set { bAdjustLT = value; }
        }

        public bool AdjustRB
        {
            get { return bAdjustRB; }
            set { bAdjustRB = value; }
        }

        // One of Auxi_Convert.valueformats.
        public string ValuesFormat
        {
            get { return formatValues; }
            set { formatValues = value; }
        }

        public bool ShowLine
        {
            get { return bShowLine; }
            set { bShowLine = value; }
        }

        public bool ShowInnerTicks
        {
            get { return bShowInnerTicks; }
            set { bShowInnerTicks = value; }
        }

        public bool ShowEndTicks
        {
            get { return bShowEndTicks; }
            set { bShowEndTicks = value; }
        }

        public int TicksLen
        {
            get { return ticksLen; }
            set { ticksLen = value; }
        }

        public int SubTicksLen
        {
            get { return subTicksLen; }
            set { subTicksLen = value; }
        }

        // The parts of a grid interval that the subticks mark; 1 gives no subticks.
        public int SubIntervals
        {
            get { return subIntervals; }
            set { subIntervals = value; }
        }

        // Left is also the upper side of a horizontal line.
        public TicksSide TicksSide { get { return ticksSide; } }

        public void FlipTicks()
        {
            ticksSide = (ticksSide == TicksSide.Left) ? TicksSide.Right : TicksSide.Left;
        }

        public Color LineColor
        {
            get { return clrLine; }
            set { clrLine = value; }
        }

        public bool ShowNumLT
        {
            get { return bShowNumLT; }
            set { bShowNumLT = value; }
        }

        public bool ShowNumInner
        {
            get { return bShowNumInner; }
            set { bShowNumInner = value; }
        }

        public bool ShowNumRB
        {
            get { return bShowNumRB; }
            set { bShowNumRB = value; }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        public Color NumbersColor
        {
            get { return clrNumbers; }
            set { clrNumbers = value; }
        }

        // The point of a number's text that stands at the shift from the number's point on the
        // line and around which the text turns.
        public TextBasis RotationCenter { get { return rotationCenter; } }

        public int RotCenterXshift
        {
            get { return rotCenterXshift; }
            set { rotCenterXshift = value; }
        }

        public int RotCenterYshift
        {
            get { return rotCenterYshift; }
            set { rotCenterYshift = value; }
        }

        public void SetRotationCenter(TextBasis basis, int dx, int dy)
        {
            rotationCenter = basis;
            rotCenterXshift = dx;
            rotCenterYshift = dy;
        }

        // Degrees, counterclockwise.
        public double NumbersAngle { get { return Auxi_Convert.RadianToDegree(angleNumbers); } }

        public double NumbersAngle_Radian
        {
            get { return angleNumbers; }
            set { angleNumbers = Auxi_Common.LimitedRadian(value); }
        }

        public List<CommentToRect> Comments { get { return comments; } }

        // The comment is tied to LineRect.
        public void AddComment(CommentToRect comment)
        {
            comment.ParentID = id;
            comments.Add(comment);
        }

        public void RemoveComment(int i)
        {
            comments.RemoveAt(i);
        }

        // The values of the grid lines between the ends, from the LT end to the RB end.
        public List<double> GridValues()
        {
            double lt = ValueLT, rb = ValueRB, gridstep = GridStep;
            List<double> vals = new List<double>();
            for (double k = Math.Ceiling(Math.Min(lt, rb) / gridstep - eps); k <= Math.Floor(Math.Max(lt, rb) / gridstep + eps); k++)
            {
                vals.Add(k * gridstep);
            }
            if (lt > rb)
            {
                vals.Reverse();
            }
            return vals;
        }

        // The place of the value along the line: y on a vertical scale, x on a horizontal one.
        public int Coordinate(double val)
        {
            double coef = (val - ValueLT) / (ValueRB - ValueLT);
            return (dirLine == LineDir.Ver) ? rcRelated.Top + Convert.ToInt32(coef * rcRelated.Height)
                : rcRelated.Left + Convert.ToInt32(coef * rcRelated.Width);
        }

        // The largest step of 1, 2 or 5 times a power of ten that gives MinGridLines lines or more.
        private double StepByMinLines()
        {
            double min = Math.Min(valueLT, valueRB), max = Math.Max(valueLT, valueRB);
            int power = Convert.ToInt32(Math.Ceiling(Math.Log10(max - min)));
            double[] mantissas = { 1, 0.5, 0.2 };
            for (int i = 0; ; i++)
            {
                double gridstep = mantissas[i % 3] * Math.Pow(10, power - i / 3);
                if (Math.Floor(max / gridstep + eps) - Math.Ceiling(min / gridstep - eps) + 1 >= minGridLines)
                {
                    return gridstep;
                }
            }
        }

        private double Adjusted(double val, bool bLargerEnd)
        {
            double gridstep = GridStep;
            return (bLargerEnd ? Math.Ceiling(val / gridstep - eps) : Math.Floor(val / gridstep + eps)) * gridstep;
        }

        private Point LinePoint(double val)
        {
            return (dirLine == LineDir.Ver) ? new Point(coorLine, Coordinate(val)) : new Point(Coordinate(val), coorLine);
        }

        private Size TickSize(int len)
        {
            int d = (ticksSide == TicksSide.Left) ? -len : len;
            return (dirLine == LineDir.Ver) ? new Size(d, 0) : new Size(0, d);
        }

        private bool IsEnd(double val)
        {
            double delta = GridStep * 1e-6;
            return Math.Abs(val - ValueLT) < delta || Math.Abs(val - ValueRB) < delta;
        }

        // The values of the shown numbers.
        private List<double> NumbersValues()
        {
            List<double> vals = new List<double>();
            if (bShowNumLT)
            {
                vals.Add(ValueLT);
            }
            if (bShowNumInner)
            {
                vals.AddRange(GridValues().FindAll(val => !IsEnd(val)));
            }
            if (bShowNumRB)
            {
                vals.Add(ValueRB);
            }
            return vals;
        }

        // The rectangle around the turned text of the number.
        private Rectangle NumberRect(double val)
        {
            return Auxi_Geometry.TextRect(form, val.ToString(formatValues), font, NumbersAngle,
                LinePoint(val) + new Size(rotCenterXshift, rotCenterYshift), rotationCenter);
        }

        public void Draw(Graphics grfx)
        {
            double lt = ValueLT, rb = ValueRB;
            using (Pen pen = new Pen(clrLine))
            {
                if (bShowLine)
                {
                    grfx.DrawLine(pen, LinePoint(lt), LinePoint(rb));
                }
                if (bShowInnerTicks)
                {
                    foreach (double val in GridValues().FindAll(v => !IsEnd(v)))
                    {
                        DrawTick(grfx, pen, val, ticksLen);
                    }
                    if (subIntervals > 1 && subTicksLen > 0)
                    {
                        double substep = GridStep / subIntervals;
                        for (double k = Math.Ceiling(Math.Min(lt, rb) / substep - eps); k <= Math.Floor(Math.Max(lt, rb) / substep + eps); k++)
                        {
                            if (Math.Abs(k % subIntervals) > 0.5)
                            {
                                DrawTick(grfx, pen, k * substep, subTicksLen);
                            }
                        }
                    }
                }
                if (bShowEndTicks)
                {
                    DrawTick(grfx, pen, lt, ticksLen);
                    DrawTick(grfx, pen, rb, ticksLen);
                }
            }
            foreach (double val in NumbersValues())
            {
                Auxi_Drawing.DrawText(grfx, val.ToString(formatValues), font, NumbersAngle, clrNumbers,
                    LinePoint(val) + new Size(rotCenterXshift, rotCenterYshift), rotationCenter);
            }
            foreach (CommentToRect comment in comments)
            {
                comment.Draw(grfx);
            }
        }

        private void DrawTick(Graphics grfx, Pen pen, double val, int len)
        {
            Point pt = LinePoint(val);
            grfx.DrawLine(pen, pt, pt + TickSize(len));
        }

        // The frame, a bit wider for a bare line; it moves only across the line.
        public override void DefineCover()
        {
            Rectangle rc = Frame;
            rc.Inflate(3, 3);
            cover = new Cover(new CoverNode[] { (dirLine == LineDir.Ver) ? new CoverNode(0, rc, MovementFreedom.WE, Cursors.SizeWE)
                : new CoverNode(0, rc, MovementFreedom.NS, Cursors.SizeNS) });
        }

        // The whole scale with its related rectangle, as the owner moves.
        public override void Move(int dx, int dy)
        {
            rcRelated.Offset(dx, dy);
            coorLine += (dirLine == LineDir.Ver) ? dx : dy;
            CommentsFollow();
        }

        public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons mb)
        {
            if (mb == MouseButtons.Left)
            {
                coorLine += (dirLine == LineDir.Ver) ? dx : dy;
                CommentsFollow();
                return true;
            }
            return false;
        }

        // The line keeps its distance from the nearer side of the related rectangle, or its
        // proportional place when it is inside.
        public void NewRelatedRect(Rectangle rc)
        {
            coorLine = (dirLine == LineDir.Ver) ? NewCoordinate(coorLine, rcRelated.Left, rcRelated.Right, rc.Left, rc.Right)
                : NewCoordinate(coorLine, rcRelated.Top, rcRelated.Bottom, rc.Top, rc.Bottom);
            rcRelated = rc;
            CommentsFollow();
        }

        private static int NewCoordinate(int coor, int low, int high, int lowNew, int highNew)
        {
            if (coor <= low)
            {
                return lowNew - (low - coor);
            }
            if (coor >= high)
            {
                return highNew + (coor - high);
            }
            return lowNew + Convert.ToInt32((double)(coor - low) / (high - low) * (highNew - lowNew));
        }

        private void CommentsFollow()
        {
            foreach (CommentToRect comment in comments)
            {
                comment.NewRectParams(LineRect);
            }
        }
    }
}
