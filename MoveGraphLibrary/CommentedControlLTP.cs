/*
 * Adds two shorter constructors to CommentedControl; each chains down to the full one, which alone
 * calls the base constructor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// The commented control of the tuning forms.
    /// </summary>
    public class CommentedControlLTP : CommentedControl
    {
        /// <summary>
        /// Every argument goes unchanged to CommentedControl.
        /// </summary>
        public CommentedControlLTP(Form form, Control control, Side side, StringAlignment alignment, string text)
            : base(form, control, side, alignment, text)
        {
        }

        /// <summary>
        /// Without an alignment, StringAlignment.Center is passed on to the full constructor.
        /// </summary>
        public CommentedControlLTP(Form form, Control control, Side side, string text)
            : this(form, control, side, StringAlignment.Center, text)
        {
        }

        // A control without a comment.
        public CommentedControlLTP(Form form, Control control)
            : this(form, control, Side.E, null)
        {
        }
    }
}
