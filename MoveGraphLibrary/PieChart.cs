using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A circle of sectors made from a set of values, with one text per sector and free comments
    /// around it. The left button moves it, the right button rotates it. Its sector texts read it
    /// through ISectorsHolder, as the texts of a RingArea read their ring.
    /// </summary>
    public class PieChart : GraphicalObject, ISectorsHolder
    {
        private Form formParent;
        private Immutable immutableParams;
        private Point ptCenter;
        private int nRadius;
        private double[] vals;
        private double startAngle;      // angle (rad) at the start of the first sector
        private double[] sweepAngles;   // negative radians: sectors go clockwise
        private List<Color> clrs = new List<Color>();
        private List<CommentToCircleSector> sectorComments = new List<CommentToCircleSector>();
        private List<CommentToCircle> comments = new List<CommentToCircle>();
        private bool bFixedSectorTextsAngles = true;
        private bool bEasyToReadOnRotation = true;
        private string formatValues = "F0";
        private string formatPercents = "F0";
        private bool bShowBorders = false;
        private Color clrBorders = Color.DarkGray;
        private Form_PieChartParams formParams;

        public PieChart(Form form, Point center, int radius, double[] values)
        {
            id = Auxi_Common.UniqueID;
            formParent = form;
            ptCenter = center;
            nRadius = radius;
            vals = values;
            double sum = Auxi_Common.SumArray(vals, false);
            sweepAngles = new double[vals.Length];
            for (int i = 0; i < vals.Length; i++)
            {
                sweepAngles[i] = -2.0 * Math.PI * vals[i] / sum;
                clrs.Add(Auxi_Colours.ColorPredefined(i));
                // each text stands in the middle of its sector, at 0.7 of the radius
                sectorComments.Add(new CommentToCircleSector(form, this, i, sweepAngles[i] / 2, 0.7, null, form.Font, 0, form.ForeColor));
            }
        }
        public Immutable ImmutableParams
        {
            set { immutableParams = value; }
            get { return immutableParams; }
        }
        public Form ParentForm { get { return formParent; } }
        // the tuning dialog while it is open, else null
        public Form_PieChartParams ParamsForm
        {
            set { formParams = value; }
            get { return formParams; }
        }
        public Point Center { get { return ptCenter; } }
        public int Radius { get { return nRadius; } }
        public int Sectors { get { return vals.Length; } }
        public double[] Percents
        {
            get
            {
                double sum = Auxi_Common.SumArray(vals, false);
                double[] dPerc = new double[vals.Length];
                for (int i = 0; i < vals.Length; i++) dPerc[i] = vals[i] * 100 / sum;
                return dPerc;
            }
        }
        int ISectorsHolder.InnerRadius { get { return 0; } }
        int ISectorsHolder.OuterRadius { get { return nRadius; } }
        double ISectorsHolder.StartingAngle { get { return startAngle; } }
        double[] ISectorsHolder.Values { get { return vals; } }
        double ISectorsHolder.SectorStartAngle(int iSector)
        {
            double angle = startAngle;
            for (int i = 0; i < iSector; i++) angle += sweepAngles[i];
            return angle;
        }
        public List<Color> Colors { get { return clrs; } }
        public void ChangeColor(int i, Color clr) { clrs[i] = clr; }
        // The fill colour moves from iFrom to iTo and the others shift; the texts stay with their
        // sectors, so their colours shift the same way.
        public void MoveSectorColors(int iFrom, int iTo)
        {
            List<Color> clrsText = sectorComments.ConvertAll(cmnt => cmnt.Color);
            Color clr = clrs[iFrom];
            Color clrText = clrsText[iFrom];
            clrs.RemoveAt(iFrom);
            clrs.Insert(iTo, clr);
            clrsText.RemoveAt(iFrom);
            clrsText.Insert(iTo, clrText);
            for (int i = 0; i < sectorComments.Count; i++) sectorComments[i].Color = clrsText[i];
        }
        public List<CommentToCircleSector> SectorComments { get { return sectorComments; } }
        public List<CommentToCircle> Comments { get { return comments; } }
        public void AddComment(CommentToCircle cmnt) { comments.Add(cmnt); }
        public void RemoveComment(int iCmnt) { comments.RemoveAt(iCmnt); }
        public bool ShowBorders
        {
            set { bShowBorders = value; }
            get { return bShowBorders; }
        }
        public Color BorderColor
        {
            set { clrBorders = value; }
            get { return clrBorders; }
        }
        public string ValuesFormat
        {
            set
            {
                // only the listed formats
                if (Array.IndexOf(Auxi_Convert.valueformats, value) >= 0)
                {
                    formatValues = value;
                    foreach (CommentToCircleSector cmnt in sectorComments) cmnt.ChangeCombinedText();
                }
            }
            get { return formatValues; }
        }
        public string PercentsFormat
        {
            set
            {
                if (Array.IndexOf(Auxi_Convert.percentformats, value) >= 0)
                {
                    formatPercents = value;
                    foreach (CommentToCircleSector cmnt in sectorComments) cmnt.ChangeCombinedText();
                }
            }
            get { return formatPercents; }
        }
        // if the circle rotates, do the sector texts keep their angles?
        public bool FixedSectorTextsAngles
        {
            set { bFixedSectorTextsAngles = value; }
            get { return bFixedSectorTextsAngles; }
        }
        // do the sector texts turn to a readable angle?
        public bool EasyToReadOnRotation
        {
            set
            {
                bEasyToReadOnRotation = value;
                if (value) foreach (CommentToCircleSector cmnt in sectorComments) cmnt.Angle = Auxi_Common.EasyToReadRadian(cmnt.Angle);
            }
            get { return bEasyToReadOnRotation; }
        }
        public void Draw(Graphics grfx)
        {
            Rectangle rc = new Rectangle(ptCenter.X - nRadius, ptCenter.Y - nRadius, 2 * nRadius, 2 * nRadius);
            float startArc = (float)-Auxi_Convert.RadianToDegree(startAngle);
            for (int i = 0; i < vals.Length; i++)
            {
                float sweepArc = (float)-Auxi_Convert.RadianToDegree(sweepAngles[i]);
                using (SolidBrush brush = new SolidBrush(clrs[i]))
                {
                    grfx.FillPie(brush, rc, startArc, sweepArc);
                }
                if (bShowBorders)
                {
                    using (Pen pen = new Pen(clrBorders))
                    {
                        grfx.DrawPie(pen, rc, startArc, sweepArc);
                    }
                }
                startArc += sweepArc;
            }
            foreach (CommentToCircleSector cmnt in sectorComments) cmnt.Draw(grfx);
            foreach (CommentToCircle cmnt in comments) cmnt.Draw(grfx);
        }
        public override void DefineCover()
        {
            cover = new Cover(new CoverNode[] { new CoverNode(0, ptCenter, nRadius, Cursors.SizeAll) });
        }
        public override void Move(int dx, int dy)
        {
            ptCenter += new Size(dx, dy);
            double angle = startAngle;
            for (int i = 0; i < vals.Length; i++)
            {
                sectorComments[i].NewSectorParams(ptCenter, 0, nRadius, angle);
                angle += sweepAngles[i];
            }
            foreach (CommentToCircle cmnt in comments) cmnt.NewCircleParams(ptCenter, nRadius);
        }
        // The left button moves the circle, the right one turns it with the mouse around the center.
        public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons mb)
        {
            if (mb == MouseButtons.Left)
            {
                Move(dx, dy);
                return true;
            }
            if (mb == MouseButtons.Right)
            {
                startAngle = Auxi_Common.LimitedRadian(startAngle + Auxi_Geometry.TurnAngle(ptCenter, ptM, dx, dy));
                foreach (CommentToCircleSector cmnt in sectorComments) cmnt.RingRotated();
                return true;
            }
            return false;
        }
    }
}
