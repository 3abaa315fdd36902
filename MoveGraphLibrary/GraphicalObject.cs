using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// Base of every object that a Mover can catch: the object describes its sensitive area as a
    /// Cover and reacts to the moves of the caught node.
    /// </summary>
    public abstract class GraphicalObject
    {
        protected long id;          // unique ID of the object
        protected long idParent;    // unique ID of the object that owns this one
        protected Cover cover;      // the area sensitive to the mouse

        public long ID
        {
            get { return id; }
            set { id = value; }
        }

        public long ParentID
        {
            get { return idParent; }
            set { idParent = value; }
        }

        public Cover Cover { get { return cover; } }

        // Builds the cover from the current position and sizes.
        public abstract void DefineCover();

        // Moves the whole object; dx and dy are pixel shifts.
        public abstract void Move(int dx, int dy);

        // Reacts to a move of node i, caught with the button mb; ptM is the mouse point after the move.
        public abstract bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons mb);
    }
}
