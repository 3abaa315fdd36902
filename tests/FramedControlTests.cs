/*
 * Tests FramedControl, which lets a Mover resize a control by nodes around it or move it by its
 * frame, and tests the Auxi_Controls layout helpers. LimitedButton gives a 100×30 button at (10,
 * 10) with size limits, the base for most tests. The tests cover node numbering and placement, how
 * the requested Resizing is narrowed by the control's size limits, and round trips through the
 * registry, a binary stream and a data object. The registry test deletes its subkey tree in
 * finally.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using MoveGraphLibrary;
using Xunit;

namespace Tests
{
    public class FramedControlTests
    {
        private static Button LimitedButton()
        {
            Button btn = new Button();
            btn.Bounds = new Rectangle(10, 10, 100, 30);
            // The limits 50×20 to 200×100 allow both width and height to change, unlike the button
            // with no limits in ResizingFollowsTheSizeLimits.
            btn.MinimumSize = new Size(50, 20);
            btn.MaximumSize = new Size(200, 100);
            return btn;
        }

        /// <summary>
        /// Compares each saved property of two framed controls; BackColor is compared by ARGB, so a
        /// named colour and the same colour rebuilt from its numbers match.
        /// </summary>
        private static void AssertSame(FramedControl expected, FramedControl actual)
        {
            Assert.Equal(expected.ID, actual.ID);
            Assert.Equal(expected.ParentID, actual.ParentID);
            Assert.Equal(expected.RectAround, actual.RectAround);
            Assert.Equal(expected.Control.MinimumSize, actual.Control.MinimumSize);
            Assert.Equal(expected.Control.MaximumSize, actual.Control.MaximumSize);
            Assert.Equal(expected.Resizing, actual.Resizing);
            Assert.Equal(expected.Movable, actual.Movable);
            Assert.Equal(expected.NodeSize, actual.NodeSize);
            Assert.Equal(expected.FrameWidth, actual.FrameWidth);
            Assert.Equal(expected.Tag, actual.Tag);
            Assert.Equal(expected.Font, actual.Font);
            Assert.Equal(expected.BackColor.ToArgb(), actual.BackColor.ToArgb());
        }

        [Fact]
        public void MoverResizesWithinLimitsAndMovesByTheFrame()
        {
            using (Button btn = LimitedButton())
            {
                Mover mover = new Mover();
                mover.Add(new FramedControl(btn));
                // node 3, the middle of the right side
                Assert.True(mover.Catch(new Point(btn.Right + 2, btn.Top + 15)));
                Assert.Equal(3, mover.CaughtNode);
                // The first move widens the button by 10 to 110. The second asks for 500 more,
                // well past the 200 maximum, and the final width is still 110, so that step is
                // refused whole rather than clamped.
                mover.Move(new Point(btn.Right + 12, btn.Top + 15));
                mover.Move(new Point(btn.Right + 500, btn.Top + 15));
                mover.Release();
                Assert.Equal(new Rectangle(10, 10, 110, 30), btn.Bounds);
                // node 8, the frame, only moves
                Assert.True(mover.Catch(new Point(40, 6)));
                Assert.Equal(8, mover.CaughtNode);
                mover.Move(new Point(45, 16));
                Assert.Equal(new Rectangle(15, 20, 110, 30), btn.Bounds);
            }
        }

        [Fact]
        public void Cover_NodesGoClockwiseFromTopLeftOutsideTheControl()
        {
            using (Button btn = LimitedButton())
            {
                FramedControl fc = new FramedControl(btn);
                // The points in node order are top-left, top middle, top-right, right middle,
                // bottom-right, bottom middle, bottom-left and left middle, then a point on the
                // frame for node 8. The button spans x 10–110 and y 10–40, so each corner point
                // lies a few pixels outside it, for example (7, 7) and (112, 42).
                Point[] pts = { new Point(7, 7), new Point(60, 7), new Point(112, 7), new Point(112, 25),
                    new Point(112, 42), new Point(60, 42), new Point(7, 42), new Point(7, 25), new Point(30, 6) };
                for (int i = 0; i < pts.Length; i++)
                {
                    Assert.Equal(i, fc.Cover.NodeUnder(pts[i]));
                }
            }
        }

        [Fact]
        public void ResizingFollowsTheSizeLimits()
        {
            using (Button btn = new Button())
            {
                btn.Bounds = new Rectangle(10, 10, 100, 30);
                FramedControl fc = new FramedControl(btn);
                // A button with no size limits gets Resizing.None. MoveNode on node 3 then returns
                // false, yet the button still shifts right by 10, so a node drag on a
                // non-resizable control moves it.
                Assert.Equal(Resizing.None, fc.Resizing);
                Assert.False(fc.MoveNode(3, 10, 0, Point.Empty, MouseButtons.Left));
                Assert.Equal(new Rectangle(20, 10, 100, 30), btn.Bounds);

                btn.MaximumSize = new Size(200, 0);
                // With only a maximum width set, the requested NS is turned into WE.
                fc = new FramedControl(btn, Resizing.NS);
                Assert.Equal(Resizing.WE, fc.Resizing);
                // Node 3, the right middle, now resizes and returns true; node 5, the bottom
                // middle, would change the height, so it returns false and the size stays 110×30.
                Assert.True(fc.MoveNode(3, 10, 0, Point.Empty, MouseButtons.Left));
                Assert.False(fc.MoveNode(5, 0, 10, Point.Empty, MouseButtons.Left));
                Assert.Equal(new Size(110, 30), btn.Size);
            }
        }

        [Fact]
        public void RegistryFileAndData_GiveBackTheSameFramedControl()
        {
            using (Button btn = LimitedButton())
            using (Button btnNew = new Button())
            {
                // Every property is set away from its default, so the round trips show that each
                // one is saved.
                FramedControl fc = new FramedControl(btn, Resizing.WE, false, 11, 4);
                fc.ParentID = 77;
                fc.Tag = "tagged";
                fc.Font = new Font("Arial", 10, FontStyle.Italic);
                fc.BackColor = Color.Teal;

                RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\MoveGraphLibraryTests_FC");
                try
                {
                    fc.IntoRegistry(key, "fc");
                    AssertSame(fc, FramedControl.FromRegistry(key, "fc", btnNew));
                    // A copy of the saved strings stored under another name, with the first entry
                    // set to 604, makes FromRegistry return null.
                    string[] items = (string[])key.GetValue("fc");
                    items[0] = "604";
                    key.SetValue("old", items, RegistryValueKind.MultiString);
                    Assert.Null(FramedControl.FromRegistry(key, "old", btnNew));
                }
                finally
                {
                    Registry.CurrentUser.DeleteSubKeyTree(@"Software\MoveGraphLibraryTests_FC");
                }

                MemoryStream ms = new MemoryStream();
                fc.IntoFile(new BinaryWriter(ms));
                ms.Position = 0;
                // FromFile and the data constructor take a fresh button and put the saved bounds
                // and limits onto it.
                AssertSame(fc, FramedControl.FromFile(new BinaryReader(ms), new Button()));
                AssertSame(fc, new FramedControl(new Button(), new FramedControl_Data(fc)));
            }
        }

        [Fact]
        public void AuxiControls_PlaceAndEvenControls()
        {
            List<Control> ctrls = new List<Control>();
            for (int i = 0; i < 4; i++)
            {
                ctrls.Add(new Button());
            }
            ctrls[0].Bounds = new Rectangle(10, 10, 50, 20);
            ctrls[0].Font = new Font("Arial", 14);
            // SameSize and SameFont copy the first control's size and font to the others.
            // ControlsByRows then places them three per row, with 5 between columns and 7 between
            // rows. That gives x 10, 65 and 120 (width 50 + 5), and puts the second row at y 37
            // (10 + 20 + 7).
            Auxi_Controls.SameSize(ctrls);
            Auxi_Controls.SameFont(ctrls);
            Auxi_Controls.ControlsByRows(ctrls, 3, 5, 7);
            Assert.Equal(new Point(65, 10), ctrls[1].Location);
            Assert.Equal(new Point(120, 10), ctrls[2].Location);
            Assert.Equal(new Point(10, 37), ctrls[3].Location);
            Assert.Equal(ctrls[0].Font, ctrls[3].Font);
            // Side.N puts the second control above the first with a 5-pixel gap: 10 - 5 - 20 =
            // -15.
            Auxi_Controls.EvenControls(ctrls[0], ctrls[1], Side.N, 5);
            Assert.Equal(new Point(10, -15), ctrls[1].Location);
        }
    }
}
