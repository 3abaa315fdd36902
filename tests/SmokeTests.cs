using System.Drawing;
using System.Windows.Forms;
using MoveGraphLibrary;
using Xunit;

namespace Tests
{
    public class SmokeTests
    {
        [Fact]
        public void TextMeasures()
        {
            using (Form form = new Form())
            {
                TextM t = new TextM(form, new Point(10, 10), "abc");
                Assert.True(t.Width > 6);
            }
        }
    }
}
