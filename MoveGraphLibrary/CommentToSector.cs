using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MoveGraphLibrary
{
    /// <summary>
    /// What a sector's text reads of the object that holds the sectors.
    /// </summary>
    public interface ISectorsHolder
    {
        Point Center { get; }
        int InnerRadius { get; }
        int OuterRadius { get; }
        double StartingAngle { get; }
        double SectorStartAngle(int iSector);
        double[] Values { get; }
        double[] Percents { get; }
        string ValuesFormat { get; }
        string PercentsFormat { get; }
        bool FixedSectorTextsAngles { get; }
        bool EasyToReadOnRotation { get; }
    }

    /// <summary>
    /// The text of one sector: its pure text combined with the sector's value and percent in the
    /// holder's formats. It stands at an angle from the sector's start and at a place between the
    /// inner (0) and the outer (1) radius, so it follows the sectors when they move, are resized,
    /// rotate or change direction; dragged by the mouse, it keeps its new place in the sector.
    /// </summary>
    public abstract class CommentToSector : CommentBase
    {
        protected ISectorsHolder holder;
        protected int iSector;
        protected double angleFromStart;    // radians, with the sign of the sector's sweep
        protected double coef;
        protected string pureText;
        private double startSeen;           // the holder's starting angle at the last placing

        protected CommentToSector(Form frm, ISectorsHolder owner, int iSect, double angleFromSectorStart, double coefRadius,
            string txt, Font fnt, double textAngle, Color clr)
            : base(frm, Point.Empty, null, fnt, textAngle, clr)
        {
            holder = owner;
            iSector = iSect;
            angleFromStart = angleFromSectorStart;
            coef = coefRadius;
            pureText = (txt == null) ? "" : txt;
            startSeen = holder.StartingAngle;
            NewSectorParams(holder.Center, holder.InnerRadius, holder.OuterRadius, holder.SectorStartAngle(iSector));
        }

        public string PureText
        {
            get { return pureText; }
            set { pureText = (value == null) ? "" : value; }
        }

        // The pure text, then the value and the percent.
        public override string Text
        {
            get
            {
                return ((pureText != "") ? pureText + "\n" : "") + holder.Values[iSector].ToString(holder.ValuesFormat)
                    + " (" + holder.Percents[iSector].ToString(holder.PercentsFormat) + "%)";
            }
            set { PureText = value; }
        }

        // The text is made from the holder's numbers when it is drawn; only its size changes here.
        public void ChangeCombinedText()
        {
            DefineCover();
        }

        public void NewSectorParams(Point ptCenter, int rInner, int rOuter, double sectorStartAngle)
        {
            ptAnchor = Auxi_Geometry.PolarPoint(ptCenter, sectorStartAngle + angleFromStart, rInner + coef * (rOuter - rInner));
        }

        // The sweeps have changed their sign with the drawing direction.
        public void ChangeAngleStartSign()
        {
            angleFromStart = -angleFromStart;
            NewSectorParams(holder.Center, holder.InnerRadius, holder.OuterRadius, holder.SectorStartAngle(iSector));
        }

        // The text turns with the sectors unless its angle is fixed.
        public void RingRotated()
        {
            if (!holder.FixedSectorTextsAngles)
            {
                Angle = angle + holder.StartingAngle - startSeen;
                if (holder.EasyToReadOnRotation)
                {
                    Angle = Auxi_Common.EasyToReadRadian(angle);
                }
            }
            startSeen = holder.StartingAngle;
            NewSectorParams(holder.Center, holder.InnerRadius, holder.OuterRadius, holder.SectorStartAngle(iSector));
        }

        // A drag by the mouse gives the text a new place in its sector.
        public override void Move(int dx, int dy)
        {
            base.Move(dx, dy);
            Point ptCenter = holder.Center;
            double dist = Math.Sqrt(Math.Pow(ptAnchor.X - ptCenter.X, 2) + Math.Pow(ptAnchor.Y - ptCenter.Y, 2));
            coef = (dist - holder.InnerRadius) / (holder.OuterRadius - holder.InnerRadius);
            angleFromStart = Auxi_Geometry.AngleFrom(ptCenter, ptAnchor) - holder.SectorStartAngle(iSector);
            // The same turn, taken the short way round.
            angleFromStart = Math.IEEERemainder(angleFromStart, 2 * Math.PI);
        }

        public void IntoRegistry(RegistryKey regkey, string name)
        {
            // The pure text goes last, as it is often empty.
            regkey.SetValue(name, new string[] { version.ToString(), id.ToString(), idParent.ToString(),
                iSector.ToString(), angleFromStart.ToString(), coef.ToString(),
                font.Name, font.SizeInPoints.ToString(), ((int)font.Style).ToString(),
                color.A.ToString(), color.R.ToString(), color.G.ToString(), color.B.ToString(),
                angle.ToString(), bVisible.ToString(), pureText }, RegistryValueKind.MultiString);
        }

        // Takes the state stored by IntoRegistry; false when it is missing or of an unknown version.
        protected bool ReadRegistry(RegistryKey regkey, string name)
        {
            string[] strs = (string[])regkey.GetValue(name);
            if (strs == null || strs.Length < 15 || Convert.ToInt32(strs[0]) < 605)
            {
                return false;
            }
            id = Convert.ToInt64(strs[1]);
            idParent = Convert.ToInt64(strs[2]);
            iSector = Convert.ToInt32(strs[3]);
            angleFromStart = Convert.ToDouble(strs[4]);
            coef = Convert.ToDouble(strs[5]);
            font = Auxi_Convert.ToFont(strs, 6);
            color = Auxi_Convert.ToColor(strs, 9);
            angle = Convert.ToDouble(strs[13]);
            bVisible = Convert.ToBoolean(strs[14]);
            pureText = (strs.Length > 15 && strs[15] != null) ? strs[15] : "";
            startSeen = holder.StartingAngle;
            NewSectorParams(holder.Center, holder.InnerRadius, holder.OuterRadius, holder.SectorStartAngle(iSector));
            return true;
        }

        public void IntoFile(BinaryWriter bw)
        {
            bw.Write(version);
            bw.Write(id);
            bw.Write(idParent);
            bw.Write(iSector);
            bw.Write(angleFromStart);
            bw.Write(coef);
            Auxi_IO.Write_Font(bw, font);
            Auxi_IO.Write_Color(bw, color);
            bw.Write(angle);
            bw.Write(bVisible);
            bw.Write(pureText);
        }

        // Takes the state written by IntoFile; all of it is read even when the version is unknown
        // and false is returned.
        protected bool ReadFile(BinaryReader br)
        {
            int ver = br.ReadInt32();
            id = br.ReadInt64();
            idParent = br.ReadInt64();
            iSector = br.ReadInt32();
            angleFromStart = br.ReadDouble();
            coef = br.ReadDouble();
            font = Auxi_IO.Read_Font(br);
            color = Auxi_IO.Read_Color(br);
            angle = br.ReadDouble();
            bVisible = br.ReadBoolean();
            pureText = br.ReadString();
            startSeen = holder.StartingAngle;
            NewSectorParams(holder.Center, holder.InnerRadius, holder.OuterRadius, holder.SectorStartAngle(iSector));
            return ver >= 605;
        }
    }
}
