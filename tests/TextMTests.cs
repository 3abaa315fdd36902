/*
 * Tests for TextM: writing it to the registry and to a binary stream and reading it back, copying
 * it with a new identity and place, and copying only the look of another text. AssertSame compares
 * identity, text, place, font and flags, and compares colours by ARGB.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using MoveGraphLibrary;
using Xunit;

namespace Tests
{
    public class TextMTests
    {
        private static void AssertSame(TextM expected, TextM actual)
        {
            Assert.Equal(expected.ID, actual.ID);
            Assert.Equal(expected.Text, actual.Text);
            Assert.Equal(expected.Location, actual.Location);
            Assert.Equal(expected.Font, actual.Font);
            Assert.Equal(expected.Color.ToArgb(), actual.Color.ToArgb());
            Assert.Equal(expected.ShowFrame, actual.ShowFrame);
            Assert.Equal(expected.ShowBackground, actual.ShowBackground);
            Assert.Equal(expected.BackColor.ToArgb(), actual.BackColor.ToArgb());
        }

        private static TextM Sample(Form form)
        {
            return new TextM(form, new Point(30, 40), "Saved text", new Font("Arial", 12, FontStyle.Bold), Color.Red,
                false, true, Color.Yellow);
        }

        [Fact]
        public void RegistryAndFile_GiveBackTheSameText()
        {
            using (Form form = new Form())
            {
                TextM txt = Sample(form);
                RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\MoveGraphLibraryTests_TextM");
                try
                {
                    txt.IntoRegistry(key, "txt");
                    AssertSame(txt, TextM.FromRegistry(form, key, "txt"));
                    // A two-entry record under another name is refused with null.
                    key.SetValue("short", new string[] { "605", "1" }, RegistryValueKind.MultiString);
                    Assert.Null(TextM.FromRegistry(form, key, "short"));
                    // A null form is also refused with null.
                    Assert.Null(TextM.FromRegistry(null, key, "txt"));
                }
                finally
                {
                    // The key is deleted in finally, so a failed assert leaves no key behind.
                    Registry.CurrentUser.DeleteSubKeyTree(@"Software\MoveGraphLibraryTests_TextM");
                }

                MemoryStream ms = new MemoryStream();
                BinaryWriter bw = new BinaryWriter(ms);
                txt.IntoFile(bw);
                // A bare int is written after the text; the second FromFile call must refuse it
                // and return null.
                bw.Write(604);
                ms.Position = 0;
                BinaryReader br = new BinaryReader(ms);
                AssertSame(txt, TextM.FromFile(form, br));
                Assert.Null(TextM.FromFile(form, br));
            }
        }

        [Fact]
        public void CopyTakesNewIdAndPlace_CopyViewTakesTheNewSize()
        {
            using (Form form = new Form())
            {
                TextM src = Sample(form);
                TextM copy = TextM.Copy(form, new Point(5, 5), src);
                // The copy gets a new ID and the place (5, 5). IsEqual fails until the locations
                // match, so it does not compare IDs.
                Assert.NotEqual(src.ID, copy.ID);
                Assert.False(src.IsEqual(copy));
                copy.Location = src.Location;
                Assert.True(src.IsEqual(copy));

                TextM plain = new TextM(form, new Point(5, 5), "Saved text", new Font("Arial", 6));
                // CopyView takes src's look, so the 6-point text then measures the same as the
                // 12-point bold one.
                plain.CopyView(src);
                Assert.Equal(src.Width, plain.Width);
                Assert.Equal(src.Height, plain.Height);
                // An empty text is replaced by Undefined.
                Assert.Equal("Undefined", new TextM(form, Point.Empty, "").Text);
            }
        }
    }
}
