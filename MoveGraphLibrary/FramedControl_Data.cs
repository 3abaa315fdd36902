using System.Drawing;

namespace MoveGraphLibrary
{
    /// <summary>
    /// The saved state of a FramedControl, taken from a live one, from which the FramedControl's
    /// data constructor restores it.
    /// </summary>
    public class FramedControl_Data
    {
        public long ID;
        public long ParentID;
        public Rectangle Bounds;
        public Size MinimumSize;
        public Size MaximumSize;
        public int FrameWidth;
        public int NodeSize;
        public bool Movable;
        public Resizing Resizing;
        public string Tag;
        public Font Font;
        public Color BackColor;

        public FramedControl_Data(FramedControl fc)
        {
            ID = fc.ID;
            ParentID = fc.ParentID;
            Bounds = fc.Control.Bounds;
            MinimumSize = fc.Control.MinimumSize;
            MaximumSize = fc.Control.MaximumSize;
            FrameWidth = fc.FrameWidth;
            NodeSize = fc.NodeSize;
            Movable = fc.Movable;
            Resizing = fc.Resizing;
            Tag = fc.Tag;
            Font = fc.Font;
            BackColor = fc.BackColor;
        }
    }
}
