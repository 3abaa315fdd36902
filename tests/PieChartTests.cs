/*
 * Tests a PieChart in Form_Main and in its parameters dialog. Left drags move the pie with its
 * texts, and right drags rotate it. Hidden texts drop out of the mover, the dialog's controls edit
 * the pie, and sector texts follow rotation according to FixedSectorTextsAngles. Call invokes a
 * non-public instance method picked by name and argument count. Middle rebuilds an object's cover
 * and returns the centre of its first cover node, which the tests treat as the position of a text.
 * Dialog tests build the pie on a plain host form and reach the dialog's private controls through
 * MoverTests.Field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MoveGraphLibrary;
using TheoryOfMoveableObjects;
using Xunit;

namespace Tests
{
    public class PieChartTests
    {
        private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        private static void Call(object obj, string name, params object[] args)
        {
            // First throws if no method matches; overloads are told apart only by their parameter
            // count, not by their types.
            obj.GetType().GetMethods(Hidden).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(obj, args);
        }

        private static Point Middle(GraphicalObject obj)
        {
            // The cover is rebuilt first so the centre reflects where the object is now, after any
            // drag.
            obj.DefineCover();
            return Point.Round(new PointF(obj.Cover[0].Rectangle.X + obj.Cover[0].Rectangle.Width / 2, obj.Cover[0].Rectangle.Y + obj.Cover[0].Rectangle.Height / 2));
        }

        [Fact]
        public void MainForm_LeftDragMovesPieWithTexts_TextDraggedAlone()
        {
            using (Form_Main form = new Form_Main())
            {
                PieChart pie = MoverTests.Field<PieChart>(form, "pie");
                Point center = pie.Center, text0 = Middle(pie.SectorComments[0]), note = Middle(pie.Comments[0]);
                // The drag starts 10 left of and 5 above the centre, inside the pie, and moves by
                // (40, -20). The centre, a sector text and a free comment all shift by that
                // offset.
                MoverTests.Drag(form, new Point(center.X - 10, center.Y - 5), new Point(center.X + 30, center.Y - 25), MouseButtons.Left);
                Assert.Equal(new Point(center.X + 40, center.Y - 20), pie.Center);
                Assert.Equal(new Point(text0.X + 40, text0.Y - 20), Middle(pie.SectorComments[0]));
                Assert.Equal(new Point(note.X + 40, note.Y - 20), Middle(pie.Comments[0]));

                text0 = Middle(pie.SectorComments[0]);
                // Dragging the sector text alone moves it by (12, 8) and leaves the centre where
                // the first drag put it.
                MoverTests.Drag(form, text0, new Point(text0.X + 12, text0.Y + 8), MouseButtons.Left);
                Assert.Equal(new Point(center.X + 40, center.Y - 20), pie.Center);
                Assert.Equal(new Point(text0.X + 12, text0.Y + 8), Middle(pie.SectorComments[0]));
            }
        }

        [Fact]
        public void MainForm_RightDragRotatesPie_ClickKeepsOneDialog()
        {
            using (Form_Main form = new Form_Main())
            using (Form_PieChartParams dialog = new Form_PieChartParams(null))
            {
                PieChart pie = MoverTests.Field<PieChart>(form, "pie");
                dialog.InitParams(pie, "Pie", null);
                Point c = pie.Center;
                // A right drag from east of the centre round to north turns the pie; the check
                // expects StartingAngle between 1.3 and 1.7.
                MoverTests.Drag(form, new Point(c.X + 60, c.Y - 5), new Point(c.X + 5, c.Y - 60), MouseButtons.Right);
                Assert.InRange(((ISectorsHolder)pie).StartingAngle, 1.3, 1.7);
                // A right press and release that moves only (2, 1) on the other side of the pie
                // leaves ParamsForm as the same dialog, so no second one replaces it.
                MoverTests.Drag(form, new Point(c.X - 40, c.Y + 5), new Point(c.X - 38, c.Y + 6), MouseButtons.Right);
                Assert.Same(dialog, pie.ParamsForm);
            }
        }

        [Fact]
        public void MainForm_HiddenTextsLeaveTheMover()
        {
            using (Form_Main form = new Form_Main())
            {
                PieChart pie = MoverTests.Field<PieChart>(form, "pie");
                Mover mover = MoverTests.Field<Mover>(form, "mover");
                int count = mover.Count;
                // Hiding one sector text and one comment, then rebuilding through the form's
                // private RenewMover, removes exactly two objects from the mover.
                pie.SectorComments[1].Visible = false;
                pie.Comments[0].Visible = false;
                Call(form, "RenewMover");
                Assert.Equal(count - 2, mover.Count);
            }
        }

        [Fact]
        public void Dialog_EditsThePie()
        {
            using (Form host = new Form())
            using (Form_PieChartParams dialog = new Form_PieChartParams(null))
            {
                PieChart pie = new PieChart(host, new Point(200, 200), 100, new double[] { 1, 3 });
                int changes = 0;
                // The renew delegate is non-null; with null, the add button stays disabled, as
                // Dialog_CommentsLocked shows.
                dialog.InitParams(pie, "Pie", delegate { });
                // Four of the steps below raise Changed, and the final assertion counts them.
                dialog.Changed += delegate { changes++; };

                MoverTests.Field<ComboBox>(dialog, "comboValueFormat").SelectedIndex = Array.IndexOf(Auxi_Convert.valueformats, "F1");
                MoverTests.Field<CheckBox>(dialog, "checkBorders").Checked = true;
                // the list keeps a selection once its window exists
                IntPtr handle = MoverTests.Field<ListView>(dialog, "listSectorComments").Handle;
                dialog.SelectSector(1);
                Assert.Equal(1, MoverTests.Field<ListView>(dialog, "listSectorComments").SelectedIndices[0]);
                MoverTests.Field<TextBox>(dialog, "textNewSectorText").Text = "Beta ";
                Call(dialog, "Click_btnModifySectorText", dialog, EventArgs.Empty);
                MoverTests.Field<TextBox>(dialog, "textNewComment").Text = "Note";
                Call(dialog, "Click_btnAddComment", dialog, EventArgs.Empty);

                // The sector text is the trimmed new text, a newline, the value 3 in F1 format,
                // and its share 3 / (1 + 3) = 75%.
                Assert.Equal("Beta\n" + 3.0.ToString("F1") + " (75%)", pie.SectorComments[1].Text);
                Assert.True(pie.ShowBorders);
                Assert.Equal("Note", pie.Comments[0].Text);
                Assert.Equal(4, changes);
            }
        }

        // The mover holds btnBasicView before the samples; the last sample dragged to the top
        // gives its colours to the first sector.
        [Fact]
        public void Dialog_SampleDraggedToTop_MovesItsColours()
        {
            using (Form host = new Form())
            using (Form_PieChartParams dialog = new Form_PieChartParams(null))
            {
                PieChart pie = new PieChart(host, new Point(200, 200), 100, new double[] { 1, 2, 3 });
                // The third sector gets a red text, and its colour is saved before the dialog
                // opens, so both can be compared after the drag.
                pie.SectorComments[2].Color = Color.Red;
                Color clrLast = pie.Colors[2];
                dialog.InitParams(pie, "Pie", null);
                List<RectSample> samples = MoverTests.Field<List<RectSample>>(dialog, "rcSamples");

                // The drag runs from the last sample's centre to 5 pixels above the first sample's
                // Y, through the dialog's own mouse handlers.
                MoverTests.Drag(dialog, samples[2].Center, new Point(samples[2].X, samples[0].Y - 5), MouseButtons.Left);

                Assert.Equal(clrLast, pie.Colors[0]);
                Assert.Equal(Color.Red, pie.SectorComments[0].Color);
            }
        }

        [Fact]
        public void Dialog_CommentsLocked_WithoutMoverRenewOrWhenImmutable()
        {
            using (Form host = new Form())
            using (Form_PieChartParams dialogNoRenew = new Form_PieChartParams(null))
            using (Form_PieChartParams dialogImmutable = new Form_PieChartParams(null))
            using (Form_PieChartParams dialogFree = new Form_PieChartParams(null))
            {
                PieChart pie = new PieChart(host, new Point(200, 200), 100, new double[] { 1, 2 });
                dialogNoRenew.InitParams(pie, "Pie", null);
                dialogFree.InitParams(pie, "Pie", delegate { });
                // Immutable.Comments is set after dialogFree is initialised, so only
                // dialogImmutable sees it. The add button ends up enabled only in the dialog that
                // has both a renew delegate and a pie whose comments may change.
                pie.ImmutableParams = Immutable.Comments;
                dialogImmutable.InitParams(pie, "Pie", delegate { });

                Assert.False(MoverTests.Field<Button>(dialogNoRenew, "btnAdd").Enabled);
                Assert.False(MoverTests.Field<Button>(dialogImmutable, "btnAdd").Enabled);
                Assert.True(MoverTests.Field<Button>(dialogFree, "btnAdd").Enabled);
            }
        }

        // Fixed texts keep their angle; free ones turn with the pie and stay readable.
        [Fact]
        public void SectorTexts_OnRotation_FollowTheAngleFlags()
        {
            using (Form host = new Form())
            {
                // Two equal sectors around (200, 200) with radius 100; the first sector's text
                // starts 70 below the centre.
                PieChart pie = new PieChart(host, new Point(200, 200), 100, new double[] { 1, 1 });
                Assert.Equal(new Point(200, 270), Middle(pie.SectorComments[0]));
                // A right-button move of node 0 by (-100, 100) to (200, 300) turns the pie a
                // quarter turn. The text ends at (130, 200), and its angle stays 0 because sector
                // text angles are fixed by default here.
                pie.MoveNode(0, -100, 100, new Point(200, 300), MouseButtons.Right);
                Assert.Equal(new Point(130, 200), Middle(pie.SectorComments[0]));
                Assert.Equal(0.0, pie.SectorComments[0].Angle);

                // a turn of about -120 degrees gives 240, which reads upside down and becomes 60
                pie.FixedSectorTextsAngles = false;
                pie.MoveNode(0, -150, 87, new Point(150, 287), MouseButtons.Right);
                // The range 1.0 to 1.1 brackets 60 degrees, about 1.047.
                Assert.InRange(pie.SectorComments[0].Angle, 1.0, 1.1);
            }
        }
    }
}
