using System.Collections.Generic;
using System.Drawing;

namespace MoveGraphLibrary
{
    /// <summary>
    /// The saved state of a DependentFrame, taken from a live one, from which DependentFrame.FromData
    /// restores it.
    /// </summary>
    public class DependentFrame_Data
    {
        public int Version = 605;
        public int ControlsNumber;
        public long ID;
        public int[] SideSpaces;
        public Pen Pen;
        public string Title;
        public StringAlignment TitleAlignment;
        public int TitleSpace;
        public Font Font;
        public Color TitleColor;
        public List<DependentFrameElement_Data> Elements = new List<DependentFrameElement_Data>();

        public DependentFrame_Data(DependentFrame df)
        {
            ControlsNumber = df.ControlsNumber;
            ID = df.ID;
            SideSpaces = (int[])df.SideSpaces.Clone();
            Pen = (Pen)df.Pen.Clone();
            Title = df.Title;
            TitleAlignment = df.TitleAlignment;
            TitleSpace = df.TitleSpace;
            Font = df.Font;
            TitleColor = df.TitleColor;
            foreach (DependentFrameElement elem in df.Elements)
            {
                Elements.Add(new DependentFrameElement_Data(elem));
            }
        }
    }

    /// <summary>
    /// The saved state of one element of a DependentFrame: the data of its CommentedControl or of its
    /// FramedControl, according to its type.
    /// </summary>
    public class DependentFrameElement_Data
    {
        public ElementType_DependentFrame ElementType;
        public CommentedControl_Data CommentedControl;
        public FramedControl_Data FramedControl;
        public long ID;
        public long ParentID;
        public bool Visible;

        public DependentFrameElement_Data(DependentFrameElement elem)
        {
            ElementType = elem.ElementType;
            if (ElementType == ElementType_DependentFrame.CommentedControl)
            {
                CommentedControl = new CommentedControl_Data(elem.CommentedControl);
            }
            else
            {
                FramedControl = new FramedControl_Data(elem.FramedControl);
            }
            ID = elem.ID;
            ParentID = elem.ParentID;
            Visible = elem.Visible;
        }
    }
}
