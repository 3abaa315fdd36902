using System.Drawing;

namespace MoveGraphLibrary
{
    /// <summary>
    /// The saved state of a CommentedControl, taken from a live one, from which the CommentedControl's
    /// data constructor restores it.
    /// </summary>
    public class CommentedControl_Data
    {
        public long ID;
        public long ParentID;
        public FramedControl_Data FramedControl;
        public string Text;
        public Font Font;
        public Color Color;
        public Point AnchorPoint;
        public double Angle;        // radians, counterclockwise

        public CommentedControl_Data(CommentedControl cc)
        {
            ID = cc.ID;
            ParentID = cc.ParentID;
            FramedControl = new FramedControl_Data(cc.FramedControl);
            Text = cc.Comment.Text;
            Font = cc.Comment.Font;
            Color = cc.Comment.Color;
            AnchorPoint = cc.Comment.AnchorPoint;
            Angle = cc.Comment.Angle;
        }
    }
}
