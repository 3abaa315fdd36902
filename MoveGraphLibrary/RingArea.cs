using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;

namespace MoveGraphLibrary
{
    public class RingArea : ISectorsHolder
    {
        private const string nameRingAreaGeneral = "RingAreaGen_";
        private const string nameRingAreaValues = "RingValues_";
        private const string nameRingAreaClrs = "RingClrs_";
        // radiuses cannot decrease beyond those thresholds
        private static int minAllowedInner = 10;
        private static int minAllowedWidth = 15;
        private long id;		// unique ID as primary edge identifier
        private long idParent;		// unique ID of the creating MoveSegment
        private Form formParent;	// the extern class that holds both MoveSegment and TextBox, Image, RingArea items
        private Immutable immutableParams;
        // disk geometrical parameters
        private Point ptCenter;		// center
        private int nrInner, nrOuter;	// radiuses
        private double[] vals;		// sector values
        private double startAngle;	// angle (rad) at the start of the first sector
        private double[] sweepAngles;	// sector rotations in Radians
        private int version = 605;
        private Rotation dirDrawing;	// clockwise or counter-clockwise drawing
        private List<Color> clrs = new List<Color>();  // different sector drawing colors
        private List<CommentToRingSector> comments = new List<CommentToRingSector>();
        // do sector comment texts become displayed horizontally when the disk gets rotated?
        private bool bEasyToReadOnRotation;
        // if the disk rotates do comments rotate too?
        private bool bFixedSectorTextsAngles;
        // texts of sectors, as derived from comments, are accumulated in "string[] SectorTexts"
        // formating of sector values and percents
        private string formatValues;
        private string formatPercents;
        public RingArea(Form formSrc, Point ptC, int rOut, int rIn, double[] fVals)
        {
            id = Auxi_Common.UniqueID;
            formParent = formSrc;
            ptCenter = ptC;
            // The caller may swap the radii or pass negative ones; the larger absolute value
            // becomes the outer radius.
            int iRadiusMax = Math.Max(Math.Abs(rIn), Math.Abs(rOut));
            int iRadiusMin = Math.Min(Math.Abs(rIn), Math.Abs(rOut));
            // inner radius that is as equal as possible to iRadiusMin, but at least 'minAllowedInner'
            nrInner = Math.Max(minAllowedInner, iRadiusMin);
            // outer radius equal to iRadiusMax, but at least nrInner + minAllowedWidth
            nrOuter = Math.Max(nrInner + minAllowedWidth, iRadiusMax);
            startAngle = 0.0F;
            vals = CheckedValues(fVals);    // assures that all values are non-negative
            dirDrawing = Rotation.Clockwise;
            CalcSweepAngles();
            DefaultColors();
            for (int i = 0; i < vals.Length; i++)
            {
                // all comments are initialized with the same standard font, foreground color, zero offset
                CommentToRingSector comment = new CommentToRingSector(formParent, this, 
                    i, sweepAngles[i] / 2, 0.8, null, formParent.Font, 0, formParent.ForeColor);
                comments.Add(comment);
            }

            bEasyToReadOnRotation = true;
            bFixedSectorTextsAngles = true;
            formatValues = "F0";
            formatPercents = "F0";
        }
        private double[] CheckedValues(double[] fVals)
        {
            // Fewer than two values, a null array or a zero absolute sum fall back to the sample
            // set {1, 2, 3, 4}, so a ring always has at least two sectors and a non-zero total.
            if (fVals == null || fVals.Length < 2 || Auxi_Common.SumArray(fVals, true) == 0)
            {
                return new double[] { 1.0, 2.0, 3.0, 4.0 };
            }
            // absolute double values
            double[] arr = new double[fVals.Length];
            // Negative inputs are mirrored rather than rejected. For example, {-2, 3} becomes {2,
            // 3}.
            for (int i = 0; i < arr.Length; i++) arr[i] = Math.Abs(fVals[i]);
            return arr;
        }
        private void CalcSweepAngles()
        {
            // compute all sector values as angles (radians)
            double sum = Auxi_Common.SumArray(vals, false);
            sweepAngles = new double[vals.Length];
            // Example: values {1, 2, 3, 4} sum to 10, so the sweeps are 0.2π, 0.4π, 0.6π and 0.8π,
            // before the sign is applied for direction. CheckedValues and the Values setter keep
            // the sum from being zero.
            for (int i = 0; i < vals.Length; i++) sweepAngles[i] = 2.0 * Math.PI * vals[i] / sum;
            // negative radians imply clockwise rotation
            if (DrawingDirection == Rotation.Clockwise) for (int i = 0; i < vals.Length; i++) sweepAngles[i] *= -1.0;
        }
        public void DefaultColors()
        {
            // different sector drawing colors
            clrs.Clear();
            for (int i = 0; i < vals.Length; i++) clrs.Add(Auxi_Colours.ColorPredefined(i)); 
        }
        public Immutable ImmutableParams
        {
            set { immutableParams = value; }
            get { return immutableParams; }
        }
        // unique ID as primary edge identifier
        public long ID
        {
            set 
            {
                id = value;
                foreach(CommentToRingSector cmnt in comments) cmnt.ParentID = id;
            }
            get { return id; }
        }
        // unique ID of the creating MoveSegment
        public long ParentID
        {
            set
            {
                idParent = value;
            }
            get { return idParent; }
        }
        // the extern class that holds both MoveSegment and TextBox, Image, RingArea items, read only
        public Form ParentForm { get { return formParent; } }
        // center, after being set it informs the comments
        public Point Center
        {
            set
            {
                ptCenter = value;
                InformRelatedElements();
            }
            get { return ptCenter; }
        }
        // minimum number of pixels for inner radius
        public static int MinimumAllowedInnerRadius { get { return minAllowedInner; } }
        // minimum number of pixels for width
        public static int MinimumAllowedWidth { get { return minAllowedWidth; } }
        public int InnerRadius
        {
            set
            {
                // positive integer values only, not exceeding internal maximum for width
                int nr = Math.Abs(value);
                // The new inner radius is applied only if it keeps the width at least
                // minAllowedWidth. The outer radius is never pushed out to make room; a rejected
                // value is ignored silently.
                if (minAllowedInner <= nr && nr + minAllowedWidth <= nrOuter)
                {
                    nrInner = nr;
                    InformRelatedElements();
                }
            }
            get { return nrInner; }
        }
        public int OuterRadius
        {
            set
            {
                int nr = Math.Abs(value);   // positive integer values only
                // not smaller than internal minimum for width
                if (nrInner + minAllowedWidth <= nr)
                {
                    nrOuter = nr;
                    InformRelatedElements();
                }
            }
            get { return nrOuter; }
        }
        public int Width
        {
            set
            {
                // positive integer values only, not smaller than internal minimum
                int nr = Math.Abs(value);
                if (minAllowedWidth <= nr)
                {
                    // Changing the width keeps the inner radius and moves only the outer edge.
                    nrOuter = nrInner + nr;
                    InformRelatedElements();
                }
            }
            get { return nrOuter - nrInner; }
        }
        public bool Inside(Point pt)
        {
            double radius = Auxi_Geometry.Distance(pt, ptCenter);
            return (nrInner <= radius && radius <= nrOuter);
        }
        // sector values
        public double[] Values
        {
            set
            {
                // only non-negative values, of the same count
                if (value == null || value.Length != vals.Length) 
                    return;
                // A single negative entry, or a zero sum, rejects the whole array. Values are copied
                // in place, so the array returned by the getter stays the same instance.
                foreach (double d in value) if (d < 0) return;
                if (Auxi_Common.SumArray(value, false) == 0) return;
                // copy new values
                for (int i = 0; i < vals.Length; i++) vals[i] = value[i];
                CalcSweepAngles();
            }
            get { return vals; }
        }
        public double[] Percents
        {
            get
            {
                double sum = Auxi_Common.SumArray(vals, false);
                double[] dPerc = new double[Sectors];
                // Example: values {1, 3} give {25, 75}.
                for (int i = 0; i < Sectors; i++) dPerc[i] = vals[i] * 100 / sum;
                return dPerc;
            }
        }
        public int Sectors { get { return vals.Length; } }
        // angle (rad) in the start of the first sector
        public double StartingAngle
        {
            set
            {
                startAngle = Auxi_Common.LimitedRadian(value);
                SynchronousCommentsRotation();
            }
            get { return startAngle; }
        }
        public double[] SweepAngles { get { return sweepAngles; } }
        // different sector drawing colors
        public List<Color> Colors
        {
            set
            {
                // sufficient storage for restoring
                if (value == null || vals.Length > value.Count) return;
                // copy new colors
                clrs.Clear();
                for (int i = 0; i < vals.Length; i++) clrs.Add(value[i]);
            }
            get { return clrs; }
        }
        public void ChangeColor(int i, Color clr) { if (0 <= i && i < clrs.Count) clrs[i] = clr; }
        public bool MoveColor(int iFrom, int iTo)
        {
            if (0 <= iFrom && iFrom < clrs.Count && 0 <= iTo && iTo < clrs.Count && iFrom != iTo)
            {
                Color clrSave = clrs[iFrom];
                clrs.RemoveAt(iFrom);
                clrs.Insert(iTo, clrSave);
                return true;
            }
            return false;
        }
        public bool MoveSectorColors(int iFrom, int iTo)
        {
            if (0 <= iFrom && iFrom < clrs.Count && 0 <= iTo && iTo < clrs.Count && iFrom != iTo)
            {
                // The sector fill colour and the comment colours shift the same way. Comments stay
                // attached to their sector positions, so every colour between iFrom and iTo moves
                // one step toward iFrom and the saved colour lands at iTo.
                MoveColor(iFrom, iTo);
                Color clr = comments[iFrom].Color;
                int step = (iFrom < iTo) ? 1 : -1;
                int i = iFrom;  // shift all colors to sector fixed comment location
                while (i != iTo)
                {
                    comments[i].Color = comments[i + step].Color;
                    i += step;
                }
                comments[iTo].Color = clr;
                return true;
            }
            return false;
        }
        // direction of zero angle: clockwise or counter-clockwise drawing
        public Rotation DrawingDirection
        {
            // Assigning the current direction does nothing. Any other value toggles, which assumes
            // Rotation has exactly two members.
            set { if (dirDrawing != value) ChangeDrawingDirection(); }
            get { return dirDrawing; }
        }
        public void ChangeDrawingDirection()
        {
            dirDrawing = (dirDrawing == Rotation.Clockwise) ? Rotation.Counterclock : Rotation.Clockwise;
            CalcSweepAngles();
            // Existing sweeps flip sign in CalcSweepAngles, so each comment's stored start angle
            // must flip to match.
            for (int i = 0; i < comments.Count; i++) comments[i].ChangeAngleStartSign();
            if (!bFixedSectorTextsAngles)
            {
                foreach (CommentToRingSector cmnt in comments) 
                    cmnt.Angle = Auxi_Common.ChangedRadianAngle(0.0, 2.0 * startAngle - cmnt.Angle);
                EasyToReadAngles();
            }
        }
        public string[] SectorTexts
        {
            set
            {
                if (value != null) for (int i = 0; i < comments.Count; i++)
                {
                    // in case if value.Length is smaller than vals.Length, extra comments take the same values as the first ones
                    int j = i % value.Length;
                    if (!String.IsNullOrEmpty(value[j])) comments[i].Text = String.Copy(value[j]);
                }
            }
            get 
            { 
                string[] txts = new string[Sectors];
                for (int i = 0; i < Sectors; i++) txts[i] = comments[i].PureText;
                return txts;
            }
        }
        public List<CommentToRingSector> Comments
        {
            set
            {
                // sufficient storage for restoring
                if (value != null && vals.Length <= value.Count)
                {
                    // The list is adopted by reference, not copied, and each comment is re-tagged
                    // with this ring's ID.
                    comments = value;
                    foreach (CommentToRingSector cmnt in comments) cmnt.ParentID = ID;
                }
            }
            get { return comments; }
        }
        public bool CommentsVisibility
        {
            set { foreach (CommentToRingSector cmnt in comments) cmnt.Visible = value; }
        }
        public bool ExistVisibleComments
        {
            get { foreach (CommentToRingSector cmnt in comments) if (cmnt.Visible) return true; return false; }
        }
        public bool ExistHiddenComments
        {
            get { foreach (CommentToRingSector cmnt in comments) if (!cmnt.Visible) return true; return false; }
        }
        public int CommentOrderByID(long idComment)
        {
            // The search runs from the end; -1 means no comment in this ring has that ID.
            for (int i = comments.Count - 1; i >= 0; i--) if (comments[i].ID == idComment) return i;
            return -1;
        }
        public bool HideComment(int iCmnt) { if (0 <= iCmnt && iCmnt < comments.Count) { comments[iCmnt].Visible = false; return true; } return false; }
        public void SynchronousCommentsRotation()
        {
            foreach (CommentToRingSector cmnt in comments) cmnt.RingRotated();
        }
        // calculates start angle of a particular sector
        public double SectorStartAngle(int iSector)
        {
            double angle = startAngle;
            // An index out of range returns startAngle itself rather than failing.
            if (0 <= iSector && iSector < vals.Length) for (int i = 0; i < iSector; i++) angle += sweepAngles[i];
            return angle;
        }
        public string ValuesFormat
        {
            set 
            { 
                // going through all available format options
                foreach (string format in Auxi_Convert.valueformats) if (format == value)
                {
                    formatValues = String.Copy(value);
                    // report the change to all comments
                    foreach (CommentToRingSector cmnt in comments) cmnt.ChangeCombinedText();
                    break;
                }
            }
            get { return formatValues; }
        }
        public string PercentsFormat
        {
            set
            {
                // going through all available format options
                foreach (string format in Auxi_Convert.percentformats) if (format == value)
                {
                    formatPercents = value;
                    // report the change to all comments
                    foreach (CommentToRingSector cmnt in comments) cmnt.ChangeCombinedText();
                    break;
                }
            }
            get { return formatPercents; }
        }
        public void Draw(Graphics grfx, bool bDrawBorders, Color clrBorders)
        {
            DrawSectors(grfx, bDrawBorders, clrBorders);
            DrawComments(grfx);
        }     
        public void DrawSectors(Graphics grfx, bool bDrawBorders, Color clrBorders)
        {
            Rectangle rectIn = new Rectangle(ptCenter.X - nrInner, ptCenter.Y - nrInner, 2 * nrInner, 2 * nrInner);
            Rectangle rectOut = new Rectangle(ptCenter.X - nrOuter, ptCenter.Y - nrOuter, 2 * nrOuter, 2 * nrOuter);
            GraphicsPath path = new GraphicsPath();
            float startArc = (float)-Auxi_Convert.RadianToDegree(startAngle);
            // The loop runs over clrs.Count, which relies on the colour list matching the sector
            // count.
            for (int i = 0; i < clrs.Count; i++)
            {
                // create brush with specified color
                SolidBrush br = new SolidBrush(clrs[i]);
                float sweepArc = (float)-Auxi_Convert.RadianToDegree(sweepAngles[i]);
                // add two arcs to the path
                path.AddArc(rectIn, startArc, sweepArc);
                // The outer arc is traced backwards so that the two arcs join into one closed
                // annular sector.
                path.AddArc(rectOut, startArc + sweepArc, -sweepArc);
                // draw path (filled)
                grfx.FillPath(br, path);
                br.Dispose();
                // The path is reused for every sector, so it is reset after each fill to avoid
                // repainting earlier sectors.
                path.Reset();
                // draw segment borders
                if (bDrawBorders)
                {
                    Pen pen = new Pen(clrBorders);
                    grfx.DrawArc(pen, rectIn, startArc, sweepArc);
                    grfx.DrawArc(pen, rectOut, startArc, sweepArc);
                    // start side
                    Point pt1 = Auxi_Geometry.EllipsePoint(rectIn, -startArc, 1);
                    Point pt2 = Auxi_Geometry.EllipsePoint(rectOut, -startArc, 1);
                    grfx.DrawLine(pen, pt1, pt2);
                    pen.Dispose();
                }
                startArc += sweepArc;
            }
            path.Dispose();
        }
        public void DrawComments(Graphics grfx)
        {
            foreach (CommentToRingSector cmnt in comments) cmnt.Draw(grfx);
        }
        public bool FixedSectorTextsAngles
        {
            set { bFixedSectorTextsAngles = value; }
            get { return bFixedSectorTextsAngles; }
        }
        public bool EasyToReadOnRotation
        {
            set
            {
                bEasyToReadOnRotation = value;
                EasyToReadAngles();
            }
            get { return bEasyToReadOnRotation; }
        }
        public void EasyToReadAngles()
        {
            if (bEasyToReadOnRotation) foreach (CommentToRingSector cmnt in comments) 
                {
                    cmnt.Angle = Auxi_Common.EasyToReadRadian(cmnt.Angle);
                }
        }
        public void Move(int cx, int cy)
        {
            ptCenter += new Size(cx, cy);
            InformRelatedElements();
        }
        public void InformRelatedElements()
        {
            double angle = startAngle;
            // Comment i is paired with sector i and receives that sector's start angle, so the
            // comments list must hold at least vals.Length items; the Comments setter enforces
            // this.
            for (int i = 0; i < vals.Length; i++)
            {
                comments[i].NewSectorParams(ptCenter, nrInner, nrOuter, angle);
                angle += sweepAngles[i];
            }
        }
        public bool ChangeRadiuses(int nChange)
        {
            // Both radii shift by the same amount, so the width is preserved; only the inner
            // minimum needs checking.
            if (nrInner + nChange >= minAllowedInner)
            {
                nrInner += nChange;
                nrOuter += nChange;
                InformRelatedElements();
                return true;
            }
            return false;
        }
        public bool Zoom(double coef)
        {
            coef = Math.Abs(coef);
            // Example: with radii 20 and 40 and a coefficient of 0.5, the result is 10 and 20. The
            // width of 10 is below 15, so the zoom is refused and nothing changes.
            int nrInnerTemp = Convert.ToInt32(nrInner * coef);
            int nrOuterTemp = Convert.ToInt32(nrOuter * coef);
            if (nrInnerTemp >= minAllowedInner && nrOuterTemp - nrInnerTemp >= minAllowedWidth)
            {
                nrInner = nrInnerTemp;
                nrOuter = nrOuterTemp;
                InformRelatedElements();
                return true;
            }
            return false;
        }
        // writing into the Windows Registry
        public void IntoRegistry(RegistryKey regkey, string strRN)
        {
            string[] strgGeneral = new string[14];
            strgGeneral[0] = version.ToString();							// version
            strgGeneral[1] = (id).ToString();                   // 64-bit integer (long) ID number backed up as string
            strgGeneral[2] = (idParent).ToString();
            strgGeneral[3] = ((int)ImmutableParams).ToString();
            strgGeneral[4] = (ptCenter.X).ToString();
            strgGeneral[5] = (ptCenter.Y).ToString();
            strgGeneral[6] = (nrInner).ToString();
            strgGeneral[7] = (nrOuter).ToString();
            strgGeneral[8] = ((int)DrawingDirection).ToString();
            strgGeneral[9] = (startAngle).ToString();
            strgGeneral[10] = (bFixedSectorTextsAngles).ToString();
            strgGeneral[11] = (bEasyToReadOnRotation).ToString();
            strgGeneral[12] = ValuesFormat;
            strgGeneral[13] = PercentsFormat;
            regkey.SetValue(nameRingAreaGeneral + strRN, strgGeneral, RegistryValueKind.MultiString);
            string[] strgValues = new string[vals.Length];
            for (int i = 0; i < vals.Length; i++) strgValues[i] = vals[i].ToString();
            regkey.SetValue(nameRingAreaValues + strRN, strgValues, RegistryValueKind.MultiString);
            string[] strgColors = new string[clrs.Count * 4];
            for (int i = 0; i < clrs.Count; i++)
            {
                strgColors[i * 4] = clrs[i].A.ToString();
                strgColors[i * 4 + 1] = clrs[i].R.ToString();
                strgColors[i * 4 + 2] = clrs[i].G.ToString();
                strgColors[i * 4 + 3] = clrs[i].B.ToString();
            }
            regkey.SetValue(nameRingAreaClrs + strRN, strgColors, RegistryValueKind.MultiString);
            for (int i = 0; i < comments.Count; i++) comments[i].IntoRegistry(regkey, strRN + "SectorCmnt_" + i.ToString());
        }
        // reading from the Windows Registry
        public static RingArea FromRegistry(Form form, RegistryKey regkey, string strRA)
        {
            string[] strgGen = (string[])regkey.GetValue(nameRingAreaGeneral + strRA);
            string[] strgVal = (string[])regkey.GetValue(nameRingAreaValues + strRA);
            // Entries older than version 605, or with a different general field count, are
            // rejected. Any parse failure throws rather than returning null.
            if (form == null || strgGen == null || strgGen.Length != 14 || Convert.ToInt32(strgGen[0]) < 605 ||
                strgVal == null || strgVal.Length < 2) return null;
            double[] fVal = new double[strgVal.Length];
            for (int i = 0; i < strgVal.Length; i++) fVal[i] = Convert.ToDouble(strgVal[i]);
            // The constructor rebuilds the radii and normalizes the values, so stored radii below
            // the minimums come back enlarged.
            RingArea pDisk = new RingArea(form, Auxi_Convert.ToPoint(strgGen, 4), Convert.ToInt32(strgGen[7]), 
                Convert.ToInt32(strgGen[6]), fVal);
            if (pDisk == null) return null;
            pDisk.ID = Convert.ToInt64(strgGen[1]);
            pDisk.ParentID = Convert.ToInt64(strgGen[2]);
            pDisk.ImmutableParams = (Immutable)Convert.ToInt32(strgGen[3]);
            // The direction is restored before the start angle, so that
            // SynchronousCommentsRotation sees the final sweep signs.
            pDisk.DrawingDirection = (Rotation)Convert.ToInt32(strgGen[8]);
            pDisk.StartingAngle = Convert.ToDouble(strgGen[9]);
            pDisk.FixedSectorTextsAngles = Convert.ToBoolean(strgGen[10]);
            pDisk.EasyToReadOnRotation = Convert.ToBoolean(strgGen[11]);
            pDisk.ValuesFormat = strgGen[12];
            pDisk.PercentsFormat = strgGen[13];
            // colors
            string[] strgClr = (string[])regkey.GetValue(nameRingAreaClrs + strRA);
            // Stored colours are used only if there are exactly four strings per sector; otherwise
            // the default palette stays.
            if (fVal.Length == strgClr.Length / 4) for (int i = 0; i < fVal.Length; i++) 
                pDisk.ChangeColor(i, Auxi_Convert.ToColor(strgClr, i * 4));
            // the comments/texts
            List<CommentToRingSector> lstCmnts = new List<CommentToRingSector>();
            for (int i = 0; i < fVal.Length; i++)
            {
                CommentToRingSector pCmnt = CommentToRingSector.FromRegistry(form, pDisk, regkey,
                    strRA + "SectorCmnt_" + i.ToString());
                // Comments missing from the registry are skipped. If any is missing, the list is
                // shorter than the sector count, the Comments setter rejects it, and the default
                // comments stay.
                if (pCmnt != null) lstCmnts.Add(pCmnt);
            }
            pDisk.Comments = lstCmnts;
            return pDisk;
        }
        // writing into the binary file location
        public void IntoFile(BinaryWriter bw)
        {
            // The read order in FromFile must match this write order field by field; comments come
            // last, one per entry in comments.
            bw.Write(version);
            bw.Write(id);
            bw.Write(idParent);
            bw.Write((int)ImmutableParams);
            Auxi_IO.Write_Point(bw, ptCenter);
            bw.Write(nrInner);
            bw.Write(nrOuter);
            bw.Write((int)DrawingDirection);
            bw.Write(startAngle);
            bw.Write(bFixedSectorTextsAngles);
            bw.Write(bEasyToReadOnRotation);
            bw.Write(formatValues);
            bw.Write(formatPercents);
            bw.Write(vals.Length);
            for (int i = 0; i < vals.Length; i++) bw.Write(vals[i]);
            // One colour is written per value, so clrs must hold at least vals.Length entries.
            for (int i = 0; i < vals.Length; i++) Auxi_IO.Write_Color(bw, clrs[i]);
            for (int i = 0; i < comments.Count; i++) comments[i].IntoFile(bw);
        }
        public static RingArea FromFile(Form form, BinaryReader br)
        {
            int nVersion = br.ReadInt32();
            if (form == null || nVersion < 605) return null;
            long id = br.ReadInt64();
            long idParent = br.ReadInt64();
            Immutable imm = (Immutable)br.ReadInt32();
            Point pt = Auxi_IO.Read_Point(br);
            int nrInner = br.ReadInt32();
            int nrOuter = br.ReadInt32();
            Rotation dir = (Rotation)br.ReadInt32();
            double angStart = br.ReadDouble();
            // The first boolean read is the fixed-angles flag and the second is the easy-to-read
            // flag.
            bool bFixedAngles = br.ReadBoolean();
            bool bEasyToRead = br.ReadBoolean();
            string valuesFormat = br.ReadString();
            string percentsFormat = br.ReadString();
            int nSectors = br.ReadInt32();
            double[] val = new double[nSectors];
            for (int i = 0; i < nSectors; i++) val[i] = br.ReadDouble();
            // If nSectors was below 2, the constructor substitutes four sample values, but the
            // reads below still consume only nSectors colours and comments.
            RingArea pDisk = new RingArea(form, pt, nrOuter, nrInner, val);
            if (pDisk == null) return null;
            pDisk.ID = id;
            pDisk.ParentID = idParent;
            pDisk.ImmutableParams = imm;
            pDisk.ValuesFormat = valuesFormat;
            pDisk.PercentsFormat = percentsFormat;
            pDisk.DrawingDirection = dir;
            pDisk.StartingAngle = angStart;
            pDisk.FixedSectorTextsAngles = bFixedAngles;
            pDisk.EasyToReadOnRotation = bEasyToRead;
            // colors
            List<Color> colors = new List<Color>();
            for (int i = 0; i < nSectors; i++) colors.Add(Auxi_IO.Read_Color(br));
            // This is ignored if fewer colours were read than the ring has sectors.
            pDisk.Colors = colors;
            // comments
            List<CommentToRingSector> lstCmnts = new List<CommentToRingSector>();
            for (int i = 0; i < nSectors; i++)
            {
                CommentToRingSector pCmnt = CommentToRingSector.FromFile(form, pDisk, br);
                // Every comment is read, so the stream position stays aligned for whatever follows.
                // A rejected one is skipped; the list is then short, and the default comments stay.
                if (pCmnt != null) lstCmnts.Add(pCmnt);
            }
            pDisk.Comments = lstCmnts;
            return pDisk;
        }
    }
}
