using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A text box that takes digits only.
    /// </summary>
    public class PositiveIntTextBox : TextBox
    {
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
