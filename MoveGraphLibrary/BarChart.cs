using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// The plotting area of a bar chart: its board, its borders and its grids.
    /// </summary>
    public class BarChartArea
    {
        private Rectangle rc;
        private Board board = Board.Opaque;
        private Color clrBack = Color.White;
        private bool[] bShowBorders = { true, true, true, true };     // W, N, E, S
        private DashStyle styleBorder = DashStyle.Solid;
        private Color clrBorder = Color.DarkGray;
        private bool bShowVerGrid = false;
        private bool bShowHorGrid = true;
        private DashStyle styleVerGrid = DashStyle.Dot;
        private DashStyle styleHorGrid = DashStyle.Dash;
        private Color clrVerGrid = Color.LightGray;
        private Color clrHorGrid = Color.LightGray;

        public BarChartArea(Rectangle rect)
        {
            rc = rect;
        }

        public Rectangle Area { get { return rc; } }

        public Board Board
        {
            get { return board; }
            set { board = value; }
        }

        // used only with an opaque board
        public Color BackColor
        {
            get { return clrBack; }
            set { clrBack = value; }
        }

        // indexes 0 to 3: W, N, E, S
        public bool[] ShowBorders
        {
            get { return bShowBorders; }
            set { bShowBorders = value; }
        }

        public DashStyle BorderStyle
        {
            get { return styleBorder; }
            set { styleBorder = value; }
        }

        public Color BorderColor
        {
            get { return clrBorder; }
            set { clrBorder = value; }
        }

        public bool ShowVerGrid
        {
            get { return bShowVerGrid; }
            set { bShowVerGrid = value; }
        }

        public bool ShowHorGrid
        {
            get { return bShowHorGrid; }
            set { bShowHorGrid = value; }
        }

        public DashStyle VerGridStyle
        {
            get { return styleVerGrid; }
            set { styleVerGrid = value; }
        }

        public DashStyle HorGridStyle
        {
            get { return styleHorGrid; }
            set { styleHorGrid = value; }
        }

        public Color VerGridColor
        {
            get { return clrVerGrid; }
            set { clrVerGrid = value; }
        }

        public Color HorGridColor
        {
            get { return clrHorGrid; }
            set { clrHorGrid = value; }
        }

        internal void Move(int dx, int dy)
        {
            rc.Offset(dx, dy);
        }

        // The board and the shown grids: vertical lines at xs, horizontal ones at ys.
        public void DrawBack(Graphics grfx, List<int> xs, List<int> ys)
        {
            if (board == Board.Opaque)
            {
                using (SolidBrush brush = new SolidBrush(clrBack))
                {
                    grfx.FillRectangle(brush, rc);
                }
            }
            using (Pen pen = new Pen(clrVerGrid))
            {
                pen.DashStyle = styleVerGrid;
                if (bShowVerGrid)
                {
                    foreach (int x in xs) grfx.DrawLine(pen, x, rc.Top, x, rc.Bottom);
                }
            }
            using (Pen pen = new Pen(clrHorGrid))
            {
                pen.DashStyle = styleHorGrid;
                if (bShowHorGrid)
                {
                    foreach (int y in ys) grfx.DrawLine(pen, rc.Left, y, rc.Right, y);
                }
            }
        }

        public void DrawBorders(Graphics grfx)
        {
            using (Pen pen = new Pen(clrBorder))
            {
                pen.DashStyle = styleBorder;
                if (bShowBorders[0]) grfx.DrawLine(pen, rc.Left, rc.Top, rc.Left, rc.Bottom);
                if (bShowBorders[1]) grfx.DrawLine(pen, rc.Left, rc.Top, rc.Right, rc.Top);
                if (bShowBorders[2]) grfx.DrawLine(pen, rc.Right, rc.Top, rc.Right, rc.Bottom);
                if (bShowBorders[3]) grfx.DrawLine(pen, rc.Left, rc.Bottom, rc.Right, rc.Bottom);
            }
        }
    }

    /// <summary>
    /// Sets of values drawn as bars in a main area: the area is cut into equal parts, one for each
    /// text of the text scale under it, and each part holds one bar of every set, in the set's
    /// colour, from the base level to the value. The numeric scale beside the area gives the
    /// heights. The left button moves the chart with its scales and comments; the scales and the
    /// comments are also moved on their own.
    /// </summary>
    public class BarChart : GraphicalObject
    {
        private Form form;
        private BarChartArea area;
        private double[][] values;      // [set][part]
        private int nParts;
        private List<Color> clrs = new List<Color>();
        // parts of each part's width: empty before the bars, and taken by the bars of all sets
        private double emptyStart = 0.15;
        private double colored = 0.7;
        private double baseLevel = 0;
        private Scale scaleNum;
        private TextScale scaleText;
        private bool bShowNumScale = true;
        private bool bShowTextScale = true;
        private List<CommentToRect> comments = new List<CommentToRect>();
        private Immutable immutableParams;
        private Form_BarChartParams formParams;    // the tuning form while it is open

        // One array of values for each set, one value for each text; the numeric scale on the left
        // of the area goes from the greatest value to the smallest one (with the base level among
        // them), both ends adjusted to its grid.
        public BarChart(Form frm, Rectangle rc, double[][] vals, string[] texts)
        {
            id = Auxi_Common.UniqueID;
            form = frm;
            area = new BarChartArea(rc);
            values = vals;
            nParts = texts.Length;
            double min = baseLevel, max = baseLevel;
            for (int i = 0; i < values.Length; i++)
            {
                clrs.Add(Auxi_Colours.ColorPredefined(i));
                foreach (double val in values[i])
                {
                    min = Math.Min(min, val);
                    max = Math.Max(max, val);
                }
            }
            if (max == min)
            {
                max = min + 1;
            }
            scaleNum = new Scale(frm, rc, LineDir.Ver, rc.Left, max, min);
            scaleNum.AdjustLT = true;
            scaleNum.AdjustRB = true;
            scaleNum.ParentID = id;
            scaleText = new TextScale(frm, rc, LineDir.Hor, texts);
            scaleText.ParentID = id;
        }

        public BarChartArea MainArea { get { return area; } }

        public int Sets { get { return values.Length; } }

        // one colour for each set, at least
        public List<Color> Colors { get { return clrs; } }

        public void MoveColor(int iFrom, int iTo)
        {
            Color clr = clrs[iFrom];
            clrs.RemoveAt(iFrom);
            clrs.Insert(iTo, clr);
        }

        public void ChangeColor(int i, Color clr)
        {
            clrs[i] = clr;
        }

        public double EmptyStartPart { get { return emptyStart; } }

        public double ColoredPart { get { return colored; } }

        public void FillCoefficients(double leftEmpty, double filledPart)
        {
            emptyStart = leftEmpty;
            colored = filledPart;
        }

        // the value from which the bars go
        public double BaseLevel
        {
            get { return baseLevel; }
            set { baseLevel = value; }
        }

        public Scale NumScale { get { return scaleNum; } }

        public TextScale TextScale { get { return scaleText; } }

        public bool ShowNumScale
        {
            get { return bShowNumScale; }
            set { bShowNumScale = value; }
        }

        public bool ShowTextScale
        {
            get { return bShowTextScale; }
            set { bShowTextScale = value; }
        }

        public List<CommentToRect> Comments { get { return comments; } }

        // coefX and coefY give the place in parts of the main area's width and height
        public void AddComment(double coefX, double coefY, string text, Font font, double angleDeg, Color clr)
        {
            Rectangle rc = area.Area;
            CommentToRect cmnt = new CommentToRect(form, rc, new Point(rc.Left + Convert.ToInt32(coefX * rc.Width),
                rc.Top + Convert.ToInt32(coefY * rc.Height)), text, font, angleDeg, clr);
            cmnt.ParentID = id;
            comments.Add(cmnt);
        }

        public void RemoveComment(int i)
        {
            if (0 <= i && i < comments.Count) comments.RemoveAt(i);
        }

        public Immutable ImmutableParams
        {
            get { return immutableParams; }
            set { immutableParams = value; }
        }

        public Form_BarChartParams ParamsForm
        {
            get { return formParams; }
            set { formParams = value; }
        }

        // the inner ends of the parts, as the ticks of the text scale
        private List<int> VerGridLines()
        {
            Rectangle rc = area.Area;
            List<int> xs = new List<int>();
            for (int j = 1; j < nParts; j++) xs.Add(rc.Left + rc.Width * j / nParts);
            return xs;
        }

        // the inner grid values of the numeric scale
        private List<int> HorGridLines()
        {
            Rectangle rc = area.Area;
            List<int> ys = new List<int>();
            foreach (double val in scaleNum.GridValues())
            {
                int y = scaleNum.Coordinate(val);
                if (rc.Top < y && y < rc.Bottom) ys.Add(y);
            }
            return ys;
        }

        public void Draw(Graphics grfx)
        {
            Rectangle rc = area.Area;
            area.DrawBack(grfx, VerGridLines(), HorGridLines());
            GraphicsState state = grfx.Save();
            grfx.SetClip(rc);
            int yBase = scaleNum.Coordinate(baseLevel);
            double wPart = (double)rc.Width / nParts;
            double wBar = colored * wPart / Sets;
            for (int i = 0; i < Sets; i++)
            {
                using (SolidBrush brush = new SolidBrush(clrs[i]))
                {
                    for (int j = 0; j < Math.Min(nParts, values[i].Length); j++)
                    {
                        double x = rc.Left + (j + emptyStart) * wPart + i * wBar;
                        int xL = Convert.ToInt32(x), xR = Convert.ToInt32(x + wBar);
                        int y = scaleNum.Coordinate(values[i][j]);
                        grfx.FillRectangle(brush, xL, Math.Min(y, yBase), xR - xL, Math.Abs(y - yBase));
                    }
                }
            }
            grfx.Restore(state);
            area.DrawBorders(grfx);
            if (bShowNumScale) scaleNum.Draw(grfx);
            if (bShowTextScale) scaleText.Draw(grfx);
            foreach (CommentToRect cmnt in comments) cmnt.Draw(grfx);
        }

        public override void DefineCover()
        {
            cover = new Cover(area.Area, Resizing.None);
        }

        // The scales and the comments go with the main area.
        public override void Move(int dx, int dy)
        {
            area.Move(dx, dy);
            Rectangle rc = area.Area;
            scaleNum.Move(dx, dy);
            scaleText.NewRelatedRect(rc);
            foreach (CommentToRect cmnt in comments) cmnt.NewRectParams(rc);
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
