using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A control inside a DependentFrame: either a FramedControl or a CommentedControl.
    /// </summary>
    public class DependentFrameElement
    {
        private ElementType_DependentFrame type;
        private GraphicalObject source;     // the FramedControl or the CommentedControl
        private bool bVisible = true;

        // A plain control is moved and resized by the frame around it.
        public DependentFrameElement(Control ctrl)
            : this(new FramedControl(ctrl))
        {
        }

        public DependentFrameElement(FramedControl fc)
        {
            type = ElementType_DependentFrame.FramedControl;
            source = fc;
        }

        public DependentFrameElement(CommentedControl cc)
        {
            type = ElementType_DependentFrame.CommentedControl;
            source = cc;
        }

        public ElementType_DependentFrame ElementType
        {
            get { return type; }
        }

        // Null for a FramedControl element.
        public CommentedControl CommentedControl
        {
            get { return source as CommentedControl; }
        }

        // The frame of the control, also inside a CommentedControl.
        public FramedControl FramedControl
        {
            get { return (type == ElementType_DependentFrame.CommentedControl) ? CommentedControl.FramedControl : (FramedControl)source; }
        }

        public long ID
        {
            get { return source.ID; }
            set { source.ID = value; }
        }

        public long ParentID
        {
            get { return source.ParentID; }
            set { source.ParentID = value; }
        }

        // The control's bounds; for a CommentedControl they include the comment.
        public Rectangle Bounds
        {
            get { return (type == ElementType_DependentFrame.CommentedControl) ? CommentedControl.Bounds : FramedControl.Control.Bounds; }
        }

        // A hidden element is not drawn and does not go into a Mover.
        public bool Visible
        {
            get { return bVisible; }
            set
            {
                bVisible = value;
                if (type == ElementType_DependentFrame.CommentedControl)
                {
                    CommentedControl.Visible = value;
                }
                else
                {
                    FramedControl.Control.Visible = value;
                }
            }
        }

        // The control draws itself; only a comment is drawn here.
        public void Draw(Graphics grfx)
        {
            if (bVisible && type == ElementType_DependentFrame.CommentedControl)
            {
                CommentedControl.Draw(grfx);
            }
        }

        public void Move(int dx, int dy)
        {
            source.Move(dx, dy);
        }

        public void IntoMover(Mover mover, int iPos)
        {
            if (bVisible)
            {
                mover.Insert(iPos, source);
            }
        }

        public int PositionsInMover
        {
            get { return bVisible ? 1 : 0; }
        }
    }
}
