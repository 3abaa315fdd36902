using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A free comment of a RingSet, placed from the border of its outer ring.
    /// </summary>
    public class CommentToRing : CommentToCircle
    {
        public CommentToRing(Form form, Point center, int radius, double angleDegree, double distance, string text, Font font,
            double textAngleDegree, Color color)
            : base(form, center, radius, angleDegree, distance, text, font, textAngleDegree, color)
        {
        }
    }
}
