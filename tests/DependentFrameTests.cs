/*
 * Tests a DependentFrame around a commented text box, a resizable list box and a button. The tests
 * drag it by its frame, check that it follows a resized control, place its parts into a Mover, and
 * save and restore it through the registry, a binary stream and a data object. Each test calls
 * MakeControls first and passes the returned array to MakeFrame, because the frame wraps those
 * same controls. The save tests write under a per-user registry key and delete the whole subtree
 * in finally, so a failed assertion leaves nothing behind. The last test reads the frame out of
 * Form_Main by reflection and drives it with simulated mouse events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using MoveGraphLibrary;
using TheoryOfMoveableObjects;
using Xunit;

namespace Tests
{
    public class DependentFrameTests
    {
        /// <summary>
        /// Subkey under HKEY_CURRENT_USER used only by these tests; both registry tests create it
        /// and remove it with its subtree afterwards.
        /// </summary>
        private const string KeyName = @"Software\MoveGraphLibraryTests_DF";

        // A text box with its comment, a resizable list box and a button.
        private static Control[] MakeControls(Form form)
        {
            ListBox list = new ListBox();
            // IntegralHeight off lets the list take any height instead of whole item rows.
            list.IntegralHeight = false;
            // The minimum and maximum sizes give the list box a range to resize in; the first test
            // widens it by 100 pixels and expects the full amount.
            list.MinimumSize = new Size(40, 30);
            list.MaximumSize = new Size(300, 300);
            Control[] ctrls = new Control[] { new TextBox(), list, new Button() };
            form.Controls.AddRange(ctrls);
            // Only the first control gets a location; EvenControls with Side.S lines the others up
            // below it with 10-pixel gaps, the mirror of the Side.N case checked in
            // FramedControlTests.
            ctrls[0].Location = new Point(100, 100);
            Auxi_Controls.EvenControls(ctrls, Side.S, 10);
            return ctrls;
        }

        private static DependentFrame MakeFrame(Form form, Control[] ctrls)
        {
            // The first element pairs the text box with a comment "Name" above it (Side.N); the
            // other two frame the list box and the button directly. This order is the order the
            // elements take in a mover.
            List<DependentFrameElement> elems = new List<DependentFrameElement> {
                new DependentFrameElement(new CommentedControl(form, ctrls[0], Side.N, StringAlignment.Near, "Name")),
                new DependentFrameElement(ctrls[1]), new DependentFrameElement(ctrls[2]) };
            Pen pen = new Pen(Color.Red, 2);
            pen.DashStyle = DashStyle.Dash;
            // Side spaces 5, 12, 7, 9: the tests rely on index 2 being the right-hand space (7)
            // when they check the frame's right edge. The title "Group" is centred, with 6 as
            // title space, a bold 11-point font and green colour.
            return new DependentFrame(form, elems, new int[] { 5, 12, 7, 9 }, pen, "Group", StringAlignment.Center, 6,
                new Font(FontFamily.GenericSansSerif, 11, FontStyle.Bold), Color.Green);
        }

        [Fact]
        public void FrameDragMovesItsControlsAndFollowsAResizedOne()
        {
            using (Form form = new Form())
            {
                form.ClientSize = new Size(600, 500);
                Control[] ctrls = MakeControls(form);
                DependentFrame df = MakeFrame(form, ctrls);
                Mover mover = new Mover(form);
                // Position 0 puts the elements and the frame at the start of the mover, so they
                // are caught before anything added later.
                df.IntoMover(mover, 0);
                Rectangle rcFrame = df.RectAround;
                Rectangle[] before = Array.ConvertAll(ctrls, c => c.Bounds);

                // Two pixels inside the frame's bottom-right corner lies in the 7 and 9 pixel side
                // spaces, off every control, so the catch goes to the frame itself, as the check
                // on Source confirms.
                Point pt = new Point(rcFrame.Right - 2, rcFrame.Bottom - 2);
                Assert.True(mover.Catch(pt));
                Assert.Same(df, mover[mover.CaughtObject].Source);
                mover.Move(pt + new Size(30, 20));
                mover.Release();
                // Moving the frame by (30, 20) shifts every control by the same offset, and the
                // frame rectangle keeps its size.
                for (int i = 0; i < ctrls.Length; i++)
                {
                    Assert.Equal(before[i].Location + new Size(30, 20), ctrls[i].Location);
                }
                Assert.Equal(new Rectangle(rcFrame.X + 30, rcFrame.Y + 20, rcFrame.Width, rcFrame.Height), df.RectAround);

                // the bottom-right node of the list box widens it; the frame follows
                Rectangle rcList = ctrls[1].Bounds;
                // Three pixels beyond the list box's bottom-right corner is its corner node;
                // dragging it 100 pixels right widens the list by exactly 100, within its
                // 300-pixel maximum.
                pt = new Point(rcList.Right + 3, rcList.Bottom + 3);
                Assert.True(mover.Catch(pt));
                mover.Move(pt + new Size(100, 0));
                mover.Release();
                Assert.Equal(rcList.Width + 100, ctrls[1].Width);
                // UpdateFrame recomputes RectAround from the new control bounds before the checks.
                // Its right edge is then the list's right plus the right side space 7, and the
                // first cover node reaches 3 pixels further.
                df.UpdateFrame();
                Assert.Equal(ctrls[1].Right + 7, df.RectAround.Right);
                Assert.Equal(ctrls[1].Right + 7 + 3, df.Cover[0].Rectangle.Right);
            }
        }

        [Fact]
        public void IntoMoverPutsElementsInOrderBeforeTheFrame()
        {
            using (Form form = new Form())
            {
                Control[] ctrls = MakeControls(form);
                DependentFrame df = MakeFrame(form, ctrls);
                // Hiding the button's element keeps it out of the mover.
                df.Elements[2].Visible = false;
                Mover mover = new Mover(form);
                mover.Add(new Button());
                // The mover holds one object, so position 5 is past its end; nothing is added and
                // the count stays 1.
                df.IntoMover(mover, 5);
                Assert.Equal(1, mover.Count);

                // At position 0 the visible elements go in first, in element order, and the frame
                // last. PositionsInMover counts those places (here 3), and the button added
                // earlier ends up after them.
                df.IntoMover(mover, 0);
                Assert.Equal(df.PositionsInMover + 1, mover.Count);
                Assert.Same(df.Elements[0].CommentedControl, mover[0].Source);
                Assert.Same(df.Elements[1].FramedControl, mover[1].Source);
                Assert.Same(df, mover[2].Source);
            }
        }

        [Fact]
        public void SavedFrameComesBackIntoAFreshForm()
        {
            using (Form form = new Form())
            using (Form formNew = new Form())
            {
                Control[] ctrls = MakeControls(form);
                DependentFrame df = MakeFrame(form, ctrls);
                df.Elements[2].Visible = false;
                // Moving the comment and resizing the list before saving means the restored copies
                // must reproduce non-default positions and sizes.
                df.Elements[0].CommentedControl.Comment.Move(-20, 3);
                ctrls[1].Size = new Size(150, 90);
                // The data object is a snapshot taken before the registry and file writes;
                // FromData later rebuilds from it.
                DependentFrame_Data data = new DependentFrame_Data(df);

                RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName);
                MemoryStream stream = new MemoryStream();
                try
                {
                    df.IntoRegistry(key, "DF");
                    df.IntoFile(new BinaryWriter(stream));
                    // Rewind so FromFile reads what IntoFile just wrote.
                    stream.Position = 0;
                    // The new form gets fresh controls of the same kinds in the same order; each
                    // restore puts the saved bounds and settings onto them, which AssertSame
                    // checks.
                    Control[] ctrlsNew = new Control[] { new TextBox(), new ListBox(), new Button() };
                    formNew.Controls.AddRange(ctrlsNew);
                    AssertSame(df, DependentFrame.FromRegistry(formNew, key, "DF", ctrlsNew));
                    AssertSame(df, DependentFrame.FromFile(formNew, new BinaryReader(stream), ctrlsNew));
                    AssertSame(df, DependentFrame.FromData(formNew, ctrlsNew, data));
                }
                finally
                {
                    key.Close();
                    Registry.CurrentUser.DeleteSubKeyTree(KeyName);
                }
            }
        }

        /// <summary>
        /// Compares the frame's saved properties, then each element, expecting every restored
        /// element's ParentID to be the restored frame's ID, and last the text and anchor of the
        /// first element's comment. Colours are compared by ARGB value, and the font by its name,
        /// size and style joined into one string.
        /// </summary>
        private static void AssertSame(DependentFrame df, DependentFrame dfNew)
        {
            Assert.Equal(df.ID, dfNew.ID);
            Assert.Equal(df.SideSpaces, dfNew.SideSpaces);
            Assert.Equal(df.Pen.Color.ToArgb(), dfNew.Pen.Color.ToArgb());
            Assert.Equal(df.Pen.Width, dfNew.Pen.Width);
            Assert.Equal(df.Pen.DashStyle, dfNew.Pen.DashStyle);
            Assert.Equal(df.Title, dfNew.Title);
            Assert.Equal(df.TitleAlignment, dfNew.TitleAlignment);
            Assert.Equal(df.TitleSpace, dfNew.TitleSpace);
            Assert.Equal(df.Font.Name + df.Font.SizeInPoints + df.Font.Style, dfNew.Font.Name + dfNew.Font.SizeInPoints + dfNew.Font.Style);
            Assert.Equal(df.TitleColor.ToArgb(), dfNew.TitleColor.ToArgb());
            Assert.Equal(df.RectAround, dfNew.RectAround);
            // The loop runs over ControlsNumber, so the hidden button's element is compared too,
            // including its Visible flag.
            for (int i = 0; i < df.ControlsNumber; i++)
            {
                DependentFrameElement elem = df.Elements[i], elemNew = dfNew.Elements[i];
                Assert.Equal(elem.ElementType, elemNew.ElementType);
                Assert.Equal(elem.Visible, elemNew.Visible);
                Assert.Equal(elem.ID, elemNew.ID);
                Assert.Equal(dfNew.ID, elemNew.ParentID);
                Assert.Equal(elem.FramedControl.Control.Bounds, elemNew.FramedControl.Control.Bounds);
                Assert.Equal(elem.FramedControl.Resizing, elemNew.FramedControl.Resizing);
            }
            CommentToRect comment = df.Elements[0].CommentedControl.Comment, commentNew = dfNew.Elements[0].CommentedControl.Comment;
            Assert.Equal(comment.Text, commentNew.Text);
            Assert.Equal(comment.AnchorPoint, commentNew.AnchorPoint);
        }

        [Fact]
        public void OtherVersionOrControlsCountGiveNull()
        {
            using (Form form = new Form())
            {
                Control[] ctrls = MakeControls(form);
                DependentFrame df = MakeFrame(form, ctrls);
                // With one control too few, each restore method below returns null instead of a
                // frame.
                Control[] ctrlsShort = new Control[] { ctrls[0], ctrls[1] };
                DependentFrame_Data data = new DependentFrame_Data(df);
                Assert.Null(DependentFrame.FromData(form, ctrlsShort, data));
                // Changing the stored version to 604 makes FromData reject data that was otherwise
                // valid.
                data.Version = 604;
                Assert.Null(DependentFrame.FromData(form, ctrls, data));

                MemoryStream stream = new MemoryStream();
                df.IntoFile(new BinaryWriter(stream));
                stream.Position = 0;
                Assert.Null(DependentFrame.FromFile(form, new BinaryReader(stream), ctrlsShort));
                byte[] bytes = stream.ToArray();
                // Zeroing the first byte of the written stream makes FromFile return null even
                // with the right controls.
                bytes[0] = 0;
                Assert.Null(DependentFrame.FromFile(form, new BinaryReader(new MemoryStream(bytes)), ctrls));

                RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName);
                try
                {
                    df.IntoRegistry(key, "DF");
                    Assert.Null(DependentFrame.FromRegistry(form, key, "DF", ctrlsShort));
                    // The registry value is a multi-string; replacing its first entry with 604, as
                    // in the data case, makes FromRegistry return null.
                    string[] numvals = (string[])key.GetValue("DF");
                    numvals[0] = "604";
                    key.SetValue("DF", numvals, RegistryValueKind.MultiString);
                    Assert.Null(DependentFrame.FromRegistry(form, key, "DF", ctrls));
                }
                finally
                {
                    key.Close();
                    Registry.CurrentUser.DeleteSubKeyTree(KeyName);
                }
            }
        }

        [Fact]
        public void MainFormDragsTheGroupAndTheFrameFollowsAResizedControl()
        {
            using (Form_Main form = new Form_Main())
            {
                // The private field dframe is read by reflection; the drags go through the form's
                // own mouse handlers, not through a mover directly.
                DependentFrame df = MoverTests.Field<DependentFrame>(form, "dframe");
                Rectangle rcFrame = df.RectAround;
                Control list = df.Elements[1].FramedControl.Control;
                Point ptList = list.Location;

                Point pt = new Point(rcFrame.Right - 2, rcFrame.Bottom - 2);
                MoverTests.Drag(form, pt, pt + new Size(20, 30), MouseButtons.Left);
                Assert.Equal(ptList + new Size(20, 30), list.Location);

                Rectangle rcList = list.Bounds;
                // Three pixels right of the middle of the list's right side is the node that
                // widens it; an 80-pixel drag widens it by 80.
                pt = new Point(rcList.Right + 3, rcList.Top + rcList.Height / 2);
                MoverTests.Drag(form, pt, pt + new Size(80, 0), MouseButtons.Left);
                Assert.Equal(rcList.Width + 80, list.Width);
                // the cover shows that the form has renewed the frame (3 pixels wider than the frame)
                Assert.Equal(list.Right + df.SideSpaces[2] + 3, df.Cover[0].Rectangle.Right);
            }
        }
    }
}
