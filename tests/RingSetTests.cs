/*
 * Tests for the ring set and its rings: dragging and turning through a Mover, the sector texts
 * that follow each ring, value and format handling, drawing, the parameters dialog with its
 * comments and sample drag, and round trips through the registry and a binary stream. Most tests
 * build their rings on the shared form field through NewRingSet. Anchor and MidSector turn a
 * text's cover and a sector's geometry into points that can be compared. xUnit creates a new
 * instance of the class for each test and calls Dispose after it, so the registry key and the form
 * never outlive a single test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using MoveGraphLibrary;
using TheoryOfMoveableObjects;
using Xunit;

namespace Tests
{
    public class RingSetTests : IDisposable
    {
        /// <summary>
        /// Registry subkey under the current user; Registry_RoundTripAndVersionChecks writes it and
        /// Dispose deletes it.
        /// </summary>
        private const string keyName = @"Software\MoveGraphLibraryTests_Ring";
        /// <summary>
        /// Owner form for every ring built here; the main-form test uses its own form instead.
        /// </summary>
        private Form form = new Form();

        public void Dispose()
        {
            // The false argument makes the delete pass silently when a test never created the key,
            // which is the case in every test except the registry test.
            Registry.CurrentUser.DeleteSubKeyTree(keyName, false);
            form.Dispose();
        }

        // rings 40-70 and 80-110 around (200, 200)
        private RingSet NewRingSet()
        {
            // The arguments are the centre (200, 200), a first inner radius of 40, a ring width of
            // 30 and a gap of 10, so ring 0 spans 40..70 and ring 1 spans 80..110. The cover test
            // below confirms this. Ring 0 gets four sectors with values 1..4, and ring 1 gets two
            // equal sectors.
            return new RingSet(form, new Point(200, 200), 40, 30, 10,
                new double[][] { new double[] { 1, 2, 3, 4 }, new double[] { 5, 5 } });
        }

        /// <summary>
        /// Calls DefineCover before reading Cover[0], so the rectangle is built from the current
        /// state. It returns the rounded centre of that rectangle, which the tests use to compare
        /// text positions.
        /// </summary>
        private static Point Anchor(CommentBase cmnt)
        {
            cmnt.DefineCover();
            RectangleF rc = cmnt.Cover[0].Rectangle;
            return Point.Round(new PointF(rc.X + rc.Width / 2, rc.Y + rc.Height / 2));
        }

        // where a sector's text stands by default: mid-sector, at 0.8 of the ring's width
        private static Point MidSector(RingArea ring, int i)
        {
            // Builds a polar point on the bisector of sector i, which is its start angle plus half
            // its sweep, at radius inner + 0.8·width. For ring 0 of NewRingSet that radius is 40 +
            // 0.8·30 = 64.
            return Auxi_Geometry.PolarPoint(ring.Center, ring.SectorStartAngle(i) + ring.SweepAngles[i] / 2,
                ring.InnerRadius + 0.8 * ring.Width);
        }

        /// <summary>
        /// Searches the form's controls recursively because of the true argument, then casts the
        /// first match. A name that is not found makes the [0] index throw.
        /// </summary>
        private static T Find<T>(Form frm, string name) where T : Control
        {
            return (T)frm.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Subclasses Form_Main only to reach its protected mouse handlers.
        /// </summary>
        private class MainForm : Form_Main
        {
            public void Mouse(MouseButtons mb, Point ptDown, Point ptUp)
            {
                // Sends a press, one move to the release point, and a release. Equal points give a
                // click with no movement; different points give a drag.
                OnMouseDown(new MouseEventArgs(mb, 1, ptDown.X, ptDown.Y, 0));
                OnMouseMove(new MouseEventArgs(mb, 0, ptUp.X, ptUp.Y, 0));
                OnMouseUp(new MouseEventArgs(mb, 1, ptUp.X, ptUp.Y, 0));
            }
        }

        /// <summary>
        /// Reaches the dialog's private sample list through reflection and drives its protected
        /// mouse handlers.
        /// </summary>
        private class RingDialog : Form_RingSetParams
        {
            public RingDialog() : base(null) { }

            public List<RectSample> Samples
            {
                get
                {
                    // Reads the private rcSamples field of Form_RingSetParams. If the field is
                    // renamed, GetField returns null and this getter throws.
                    FieldInfo fi = typeof(Form_RingSetParams).GetField("rcSamples", BindingFlags.NonPublic | BindingFlags.Instance);
                    return (List<RectSample>)fi.GetValue(this);
                }
            }

            public void DragSample(int i, int dy)
            {
                // Presses at the sample's centre and releases dy pixels lower, or higher when dy
                // is negative, with no horizontal movement.
                Point pt = Samples[i].Center;
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, pt.X, pt.Y + dy, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y + dy, 0));
            }
        }

        // Job 1: the host's mover drags the set by the left button, turns it by the right one, and
        // the texts follow; a sector text is dragged on its own.
        [Fact]
        public void RingSetOnForm_DraggedTurnedAndTextsDraggedAlone()
        {
            RingSet rs = NewRingSet();
            rs.AddComment(90, 15, "set", form.Font, 0, Color.Black);
            Mover mover = new Mover(form);
            // The order of adding matters. The final drag expects the sector text to be caught,
            // not the set lying under it.
            foreach (RingArea ring in rs.Rings) foreach (CommentToRingSector cmnt in ring.Comments) mover.Add(cmnt);
            mover.Add(rs.Comments[0]);
            mover.Add(rs);
            CommentToRingSector text = rs.Rings[1].Comments[0];
            Point ptText = Anchor(text), ptFree = Anchor(rs.Comments[0]);

            // The point (300, 200) is 100 px from the centre, inside ring 1 (80..110), so the
            // press catches the set. The (10, 5) shift moves the centre and both kinds of text by
            // the same amount.
            MoverTests.Drag(mover, new Point(300, 200), new Point(310, 205), MouseButtons.Left);
            Assert.Equal(new Point(210, 205), rs.Rings[0].Center);
            Assert.Equal(new Point(ptText.X + 10, ptText.Y + 5), Anchor(text));
            Assert.Equal(new Point(ptFree.X + 10, ptFree.Y + 5), Anchor(rs.Comments[0]));

            // Around the new centre (210, 205), the press is due east and the release due north on
            // screen, a quarter turn. Both rings end with a starting angle of π/2, and the sector
            // text is back at its sector's default spot.
            MoverTests.Drag(mover, new Point(310, 205), new Point(210, 105), MouseButtons.Right);
            Assert.Equal(Math.PI / 2, rs.Rings[0].StartingAngle, 6);
            Assert.Equal(Math.PI / 2, rs.Rings[1].StartingAngle, 6);
            Assert.Equal(MidSector(rs.Rings[1], 0), Anchor(text));

            // Dragging the text 8 px left moves only the text; the centre stays where the first
            // drag put it.
            Point pt = Anchor(text);
            MoverTests.Drag(mover, pt, new Point(pt.X - 8, pt.Y), MouseButtons.Left);
            Assert.Equal(new Point(210, 205), rs.Rings[0].Center);
            Assert.Equal(new Point(pt.X - 8, pt.Y), Anchor(text));
        }

        // Job 2: the ring's own calls and its drawing.
        [Fact]
        public void RingArea_PublicCalls()
        {
            // The value -3 is stored as 3, so the percents are 25 and 75 of the total of 4.
            RingArea ring = new RingArea(form, new Point(100, 100), 20, 60, new double[] { 1, -3 });
            Assert.Equal(new double[] { 1, 3 }, ring.Values);
            Assert.Equal(new double[] { 25, 75 }, ring.Percents);
            // All-zero values are refused and the previous values are kept.
            ring.Values = new double[] { 0, 0 };
            Assert.Equal(new double[] { 1, 3 }, ring.Values);
            // Setting Width changes only the outer radius: 20 + 30 = 50.
            ring.Width = 30;
            Assert.Equal(50, ring.OuterRadius);
            // A zoom of 2 scales both radii to 40 and 100. A zoom of 0.1 is refused, and the
            // drawing check below depends on the band staying 40..100.
            Assert.True(ring.Zoom(2));
            Assert.Equal(new[] { 40, 100 }, new[] { ring.InnerRadius, ring.OuterRadius });
            Assert.False(ring.Zoom(0.1));
            ring.DrawingDirection = Rotation.Counterclock;
            // Sector 0 holds 25% of the circle, which is a sweep of π/2.
            Assert.Equal(Math.PI / 2, ring.SweepAngles[0], 6);
            // A negative starting angle is brought into range: -π/2 is stored as 3π/2.
            ring.StartingAngle = -Math.PI / 2;
            Assert.Equal(3 * Math.PI / 2, ring.StartingAngle, 6);
            ring.SectorTexts = new[] { "a", "b" };
            ring.ValuesFormat = "F1";
            // With a sector text and the F1 value format, the comment shows the text, a newline,
            // then the value and the percent in parentheses. The percent keeps its format without
            // decimals.
            Assert.Equal("a\n1.0 (25%)", ring.Comments[0].Text);
            ring.Comments[1].Color = Color.Red;
            // MoveSectorColors(1, 0) moves the comment colour along with the sector colour: the
            // red set on comment 1 ends up on comment 0, beside the blue fill.
            ring.ChangeColor(1, Color.Blue);
            Assert.True(ring.MoveSectorColors(1, 0));
            Assert.Equal(Color.Blue, ring.Colors[0]);
            Assert.Equal(Color.Red, ring.Comments[0].Color);

            // sector 0 goes counterclockwise from the south to the east
            using (Bitmap bmp = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The point (145, 145) lies on sector 0's bisector, about 64 px from the centre
                // and inside the 40..100 band, so it must carry the blue fill.
                ring.Draw(g, true, Color.Black);
                Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(100 + 45, 100 + 45).ToArgb());
            }
        }

        // Job 3: the dialog opened as its comments say edits the live rings and tells the host.
        [Fact]
        public void Dialog_EditsTheRingSetAndTellsTheHost()
        {
            RingSet rs = NewRingSet();
            int renewals = 0, changes = 0;
            using (Form_RingSetParams dlg = new Form_RingSetParams(null))
            {
                // The third argument is the host's renew callback, and renewals counts its calls.
                // InitParams also registers the dialog as rs.ParamsForm.
                dlg.InitParams(rs, "Ring set", () => renewals++);
                dlg.Changed += (s, e) => changes++;
                Assert.Same(dlg, rs.ParamsForm);

                // Selecting ring 1 makes the list and combo below act on that ring only.
                dlg.SelectRingAndSector(1, 1);
                Assert.Equal(1, dlg.CurrentRingNumber);
                // Unchecking item 1 hides comment 1 of ring 1 and calls the renew callback once.
                Find<ListView>(dlg, "listSectorComments").Items[1].Checked = false;
                Assert.False(rs.Rings[1].Comments[1].Visible);
                Assert.Equal(1, renewals);
                int changesBefore = changes;
                // Combo index 2 maps to F2. Ring 0 keeps F0, and Changed fires exactly once.
                Find<ComboBox>(dlg, "comboPercentFormat").SelectedIndex = 2;
                Assert.Equal("F2", rs.Rings[1].PercentsFormat);
                Assert.Equal("F0", rs.Rings[0].PercentsFormat);
                Assert.Equal(changesBefore + 1, changes);

                rs.ShowBorders = true;
                // RefreshViewPart(Border) copies the set's border flag, which was changed outside
                // the dialog, into checkBorders.
                dlg.RefreshViewPart(ViewPart.Border);
                Assert.True(Find<CheckBox>(dlg, "checkBorders").Checked);
            }
        }

        // Job 4: in the main form a right click that does not move opens the one dialog of the ring
        // set; a right drag only turns the set.
        [Fact]
        public void MainForm_RightClickOnRingSetOpensItsOneDialog()
        {
            using (MainForm main = new MainForm())
            {
                // The press and release are both 93 px from (790, 160) and a quarter turn apart,
                // so this right drag turns the set and must open no dialog.
                Point ptRing = new Point(790 + 93, 160);
                main.Mouse(MouseButtons.Right, ptRing, new Point(790, 160 - 93));
                Assert.Empty(Application.OpenForms.OfType<Form_RingSetParams>());
                // A small right drag and then a right click with no movement follow. After both,
                // exactly one dialog must be open.
                main.Mouse(MouseButtons.Right, new Point(790, 160 - 93), new Point(791, 160 - 91));
                main.Mouse(MouseButtons.Right, new Point(790, 160 - 93), new Point(790, 160 - 93));
                Form_RingSetParams[] dlgs = Application.OpenForms.OfType<Form_RingSetParams>().ToArray();
                Assert.Single(dlgs);
                dlgs[0].Dispose();
            }
        }

        // Job 5: a dragged sample moves its own sector's colour, the last one included.
        [Fact]
        public void DialogSampleDrag_MovesItsOwnSectorColour()
        {
            RingSet rs = NewRingSet();
            RingArea ring = rs.Rings[0];
            // Takes a copy before any drag, so the later checks compare against the starting
            // order.
            Color[] clrs = ring.Colors.ToArray();
            using (RingDialog dlg = new RingDialog())
            {
                dlg.InitParams(rs, "Ring set", null);
                // This is the vertical distance between consecutive samples. Each drag adds 2 px
                // beyond whole steps.
                int step = dlg.Samples[1].Y - dlg.Samples[0].Y;
                // Sample 0 dropped one step and 2 px lower lands in slot 1, so colours 0 and 1
                // swap.
                dlg.DragSample(0, step + 2);
                Assert.Equal(new[] { clrs[1], clrs[0], clrs[2], clrs[3] }, ring.Colors);
                // The last sample, dragged three steps and 2 px up, lands in slot 0. It is
                // inserted at the front and the others shift down one place, so [1, 0, 2, 3]
                // becomes [3, 1, 0, 2].
                dlg.DragSample(3, -3 * step - 2);
                Assert.Equal(new[] { clrs[3], clrs[1], clrs[0], clrs[2] }, ring.Colors);
            }
        }

        [Fact]
        public void RingSetCover_HoleAndGapLetTheMouseThrough()
        {
            Mover mover = new Mover(form);
            mover.Add(NewRingSet());
            // A rectangle sample lies under the whole set, and is added after it.
            mover.Add(new RectSample(new Point(200, 200), 300, 300, Color.White, Color.Black, Color.Black, false));
            // Along y = 200, x 200 is the centre hole, x 255 is 55 px out (ring 0), x 275 is 75 px
            // out (the 70..80 gap), and x 305 is 105 px out (ring 1). The indices 1, 0, 1, 0 show
            // the hole and the gap passing the mouse to the rectangle.
            int[] caught = new[] { 200, 255, 275, 305 }.Select(x => mover.Catch(new Point(x, 200)) ? mover.CaughtObject : -1).ToArray();
            Assert.Equal(new[] { 1, 0, 1, 0 }, caught);
        }

        [Fact]
        public void SectorTexts_FollowMoveRotationDirectionAndZoom()
        {
            // Comment 2 of ring 0 must sit at MidSector after each change: a shift, a new starting
            // angle, a reversed direction and a 1.5 zoom.
            RingArea ring = NewRingSet().Rings[0];
            CommentToRingSector cmnt = ring.Comments[2];
            ring.Move(15, -5);
            Assert.Equal(MidSector(ring, 2), Anchor(cmnt));
            ring.StartingAngle = 1.0;
            Assert.Equal(MidSector(ring, 2), Anchor(cmnt));
            ring.ChangeDrawingDirection();
            Assert.Equal(MidSector(ring, 2), Anchor(cmnt));
            Assert.True(ring.Zoom(1.5));
            Assert.Equal(MidSector(ring, 2), Anchor(cmnt));
        }

        [Fact]
        public void SectorTextAngles_FixedTurnedOrEasyToRead()
        {
            RingArea ring = NewRingSet().Rings[0];
            CommentToRingSector cmnt = ring.Comments[0];
            // With the default fixed text angles, turning the ring leaves the text angle at 0.
            ring.StartingAngle = 1.0;
            Assert.Equal(0.0, cmnt.Angle, 6);
            ring.FixedSectorTextsAngles = false;
            ring.EasyToReadOnRotation = false;
            // With fixed angles and easy-to-read both off, the text turns with the ring. Moving
            // the start from 1.0 to 3.0 takes the angle from 0 to 2.0.
            ring.StartingAngle = 3.0;
            Assert.Equal(2.0, cmnt.Angle, 6);
            // Turning easy-to-read back on adds π to that 2.0.
            ring.EasyToReadOnRotation = true;
            Assert.Equal(2.0 + Math.PI, cmnt.Angle, 6);
        }

        [Fact]
        public void Formats_ShapeTheSectorTextAndAnUnknownOneIsIgnored()
        {
            RingArea ring = new RingArea(form, new Point(100, 100), 60, 30, new double[] { 1, 3 });
            CommentToRingSector cmnt = ring.Comments[1];
            // With no sector text, the comment holds only the value and the percent in their
            // default formats.
            Assert.Equal("3 (75%)", cmnt.Text);
            cmnt.PureText = "b";
            ring.ValuesFormat = "F1";
            ring.PercentsFormat = "F2";
            // Once a pure text is set it comes first, followed by a newline.
            Assert.Equal("b\n" + 3.0.ToString("F1") + " (" + 75.0.ToString("F2") + "%)", cmnt.Text);
            // X2 is a format that doubles cannot take, so the setter keeps the previous F1.
            ring.ValuesFormat = "X2";
            Assert.Equal("F1", ring.ValuesFormat);
        }

        // a ring that differs from a new one in every stored part
        private RingArea TunedRing()
        {
            RingArea ring = new RingArea(form, new Point(120, 90), 70, 30, new double[] { 2, 5, 3 });
            ring.ImmutableParams = Immutable.Comments;
            ring.DrawingDirection = Rotation.Counterclock;
            ring.StartingAngle = 0.7;
            ring.FixedSectorTextsAngles = false;
            ring.EasyToReadOnRotation = false;
            ring.ValuesFormat = "F2";
            ring.PercentsFormat = "F1";
            // The alpha of 200 is kept in the colour, and AssertSameRing checks it by comparing
            // ARGB.
            ring.ChangeColor(2, Color.FromArgb(200, 10, 20, 30));
            CommentToRingSector cmnt = ring.Comments[1];
            cmnt.PureText = "b";
            cmnt.Visible = false;
            cmnt.Color = Color.Red;
            cmnt.Font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
            cmnt.Angle = 0.3;
            // The comment is moved off its default spot, so the check shows its saved position
            // comes back.
            cmnt.Move(4, 6);
            return ring;
        }

        private static void AssertSameRing(RingArea expected, RingArea ring)
        {
            // The plain fields go into one object array, so a failure shows all of them side by
            // side.
            Assert.Equal(new object[] { expected.ID, expected.ImmutableParams, expected.Center, expected.InnerRadius,
                expected.OuterRadius, expected.DrawingDirection, expected.FixedSectorTextsAngles, expected.EasyToReadOnRotation,
                expected.ValuesFormat, expected.PercentsFormat },
                new object[] { ring.ID, ring.ImmutableParams, ring.Center, ring.InnerRadius,
                ring.OuterRadius, ring.DrawingDirection, ring.FixedSectorTextsAngles, ring.EasyToReadOnRotation,
                ring.ValuesFormat, ring.PercentsFormat });
            // Angles are compared to six decimals because they go through double arithmetic.
            Assert.Equal(expected.StartingAngle, ring.StartingAngle, 6);
            Assert.Equal(expected.Values, ring.Values);
            // Colours are compared by ARGB, because Color equality also compares names and
            // known-colour state.
            Assert.Equal(expected.Colors.Select(c => c.ToArgb()), ring.Colors.Select(c => c.ToArgb()));
            for (int i = 0; i < expected.Sectors; i++)
            {
                CommentToRingSector a = expected.Comments[i], b = ring.Comments[i];
                // Each comment is checked by ID, text, visibility, colour, font and its current
                // anchor point.
                Assert.Equal(new object[] { a.ID, a.Text, a.Visible, a.Color.ToArgb(), a.Font.Name, a.Font.Size, a.Font.Style, Anchor(a) },
                    new object[] { b.ID, b.Text, b.Visible, b.Color.ToArgb(), b.Font.Name, b.Font.Size, b.Font.Style, Anchor(b) });
                Assert.Equal(a.Angle, b.Angle, 6);
            }
        }

        [Fact]
        public void Registry_RoundTripAndVersionChecks()
        {
            RingArea ring = TunedRing();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyName))
            {
                // Writes under the name R; the stored values read below are named from it, as in
                // RingAreaGen_R.
                ring.IntoRegistry(key, "R");
            }
            // read back from the store, where the empty sector texts of comments 0 and 2 are kept
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName, true))
            {
                AssertSameRing(ring, RingArea.FromRegistry(form, key, "R"));

                // Putting 604 into the first entry of the general record must make FromRegistry
                // return null.
                string[] gen = (string[])key.GetValue("RingAreaGen_R");
                gen[0] = "604";
                key.SetValue("RingAreaGen_R", gen, RegistryValueKind.MultiString);
                Assert.Null(RingArea.FromRegistry(form, key, "R"));
                key.SetValue("RingAreaGen_R", new string[13], RegistryValueKind.MultiString);
                Assert.Null(RingArea.FromRegistry(form, key, "R"));
            }
        }

        [Fact]
        public void File_RoundTripAndVersionCheck()
        {
            RingArea ring = TunedRing();
            MemoryStream ms = new MemoryStream();
            ring.IntoFile(new BinaryWriter(ms));
            ms.Position = 0;
            AssertSameRing(ring, RingArea.FromFile(form, new BinaryReader(ms)));
            // Reading must consume exactly the written bytes, with nothing left over.
            Assert.Equal(ms.Length, ms.Position);

            byte[] bytes = ms.ToArray();
            // Writing 604 over the first four bytes, one int, makes FromFile return null.
            BitConverter.GetBytes(604).CopyTo(bytes, 0);
            Assert.Null(RingArea.FromFile(form, new BinaryReader(new MemoryStream(bytes))));

            // an old first comment is rejected, and the ring keeps its own comments
            MemoryStream msComments = new MemoryStream();
            // The comments are written separately only to measure their total length, which is the
            // tail of the ring's record.
            foreach (CommentToRingSector cmnt in ring.Comments) cmnt.IntoFile(new BinaryWriter(msComments));
            bytes = ms.ToArray();
            // Puts 604 at the start of the first comment's bytes. FromFile still returns a ring,
            // with one non-null comment per sector.
            BitConverter.GetBytes(604).CopyTo(bytes, bytes.Length - msComments.Length);
            RingArea old = RingArea.FromFile(form, new BinaryReader(new MemoryStream(bytes)));
            Assert.Equal(ring.Sectors, old.Comments.Count);
            Assert.DoesNotContain(null, old.Comments);
        }

        [Fact]
        public void DialogComments_LockedWithoutMoverRenewOrWhenImmutable()
        {
            RingSet rs = NewRingSet();
            bool[] enabled = new bool[3];
            Delegate_NoParams renew = () => { };
            // Case 0 passes no renew callback, case 1 makes the comments immutable, and case 2 has
            // neither. Only case 2 enables btnAdd.
            foreach (int i in new[] { 0, 1, 2 })
            {
                // Assigning 0 clears every Immutable flag.
                rs.ImmutableParams = (i == 1) ? Immutable.Comments : 0;
                using (Form_RingSetParams dlg = new Form_RingSetParams(null))
                {
                    dlg.InitParams(rs, "Ring set", (i == 0) ? null : renew);
                    enabled[i] = Find<Button>(dlg, "btnAdd").Enabled;
                }
            }
            Assert.Equal(new[] { false, false, true }, enabled);
        }
    }
}
