/*
 * Ties a sector text to a PieChart, which serves as its sector holder; the base constructor places
 * the text in the sector.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// The text of one sector of a PieChart.
    /// </summary>
    public class CommentToCircleSector : CommentToSector
    {
        public CommentToCircleSector(Form form, PieChart pie, int iSector, double angleFromSectorStart, double coef,
            string text, Font font, double textAngle, Color color)
            : base(form, pie, iSector, angleFromSectorStart, coef, text, font, textAngle, color)
        {
            // IntoRegistry and IntoFile save this ID.
            idParent = pie.ID;
        }
    }
}
