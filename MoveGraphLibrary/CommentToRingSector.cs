/*
 * Makes the text of one RingArea sector from given values, or loads it from the registry or a
 * binary stream. Each loader builds a blank comment for sector 0, lets the base reader overwrite
 * its fields and re-place it, and returns null on failure.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MoveGraphLibrary
{
    /// <summary>
    /// The text of one sector of a RingArea.
    /// </summary>
    public class CommentToRingSector : CommentToSector
    {
        public CommentToRingSector(Form form, RingArea ring, int iSector, double angleFromSectorStart, double coef,
            string text, Font font, double textAngle, Color color)
            : base(form, ring, iSector, angleFromSectorStart, coef, text, font, textAngle, color)
        {
            idParent = ring.ID;
        }

        public static CommentToRingSector FromRegistry(Form form, RingArea ring, RegistryKey regkey, string name)
        {
            CommentToRingSector cmnt = new CommentToRingSector(form, ring, 0, 0.0, 0.0, null, null, 0.0, Color.Empty);
            return (form != null && cmnt.ReadRegistry(regkey, name)) ? cmnt : null;
        }

        public static CommentToRingSector FromFile(Form form, RingArea ring, BinaryReader br)
        {
            CommentToRingSector cmnt = new CommentToRingSector(form, ring, 0, 0.0, 0.0, null, null, 0.0, Color.Empty);
            // ReadFile runs before the form is checked, so the stream moves past the record even
            // when null is returned.
            return (cmnt.ReadFile(br) && form != null) ? cmnt : null;
        }
    }
}
