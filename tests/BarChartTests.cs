/*
 * Tests the bar chart and its two scales, the chart's dialog with its filler and colour samples,
 * the limits of the filler, and right clicks in the main form. Private fields of the forms are
 * read through reflection. Mouse and key input is simulated by calling the protected On methods,
 * which raise the events the forms listen to. xUnit builds a new instance for each test, so each
 * test gets its own host form, disposed afterwards.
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
    public class BarChartTests : IDisposable
    {
        /// <summary>
        /// Host form for the charts; it is only passed to them and never shown.
        /// </summary>
        private Form form = new Form();

        public void Dispose()
        {
            form.Dispose();
        }

        // Area (100, 50, 200, 100) in two parts; the scale goes from 20 (y 50) to -10 (y 150), so
        // 0 is at y 117 and 10 at y 83.
        private BarChart NewChart()
        {
            return new BarChart(form, new Rectangle(100, 50, 200, 100),
                new double[][] { new double[] { 10, 20 }, new double[] { -10, 5 } }, new string[] { "a", "b" });
        }

        /// <summary>
        /// Calls a non-public instance method whose single parameter has exactly the argument's
        /// runtime type, such as OnKeyDown with KeyEventArgs; this is how key presses reach the
        /// dialogs' text boxes.
        /// </summary>
        private static void Invoke(object obj, string method, object arg)
        {
            obj.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { arg.GetType() }, null)
                .Invoke(obj, new object[] { arg });
        }

        /// <summary>
        /// A subclass, so the tests can reach the dialog's protected mouse methods and its private
        /// fields.
        /// </summary>
        private class Dialog : Form_BarChartParams
        {
            public Dialog() : base(null) { }

            public T Field<T>(string name)
            {
                // The field is looked up on Form_BarChartParams, since its private fields are
                // declared there and not on this subclass.
                return (T)typeof(Form_BarChartParams).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
            }

            public void Drag(Point ptFrom, Point ptTo)
            {
                // Each call raises the matching mouse event, so the dialog's own handlers see one
                // press, one move to the target and one release.
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, ptFrom.X, ptFrom.Y, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, ptTo.X, ptTo.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, ptTo.X, ptTo.Y, 0));
            }

            // from the end of the filled part of the filler
            public void DragFillerEnd(int dx)
            {
                TwoEndFiller filler = Field<TwoEndFiller>("filler");
                Rectangle rc = filler.Rectangle;
                // The x is worked out the same way the filler places the end of its filled part;
                // the y lies two pixels below the strip's top, inside that end's node, which
                // reaches 5 pixels above and below the strip.
                Point pt = new Point(rc.Left + Convert.ToInt32((filler.LeftEmpty + filler.FilledPart) * rc.Width), rc.Top + 2);
                Drag(pt, pt + new Size(dx, 0));
            }
        }

        private class MainForm : Form_Main
        {
            public BarChart Chart
            {
                // Reads the chart from the private field of Form_Main, which has no property for
                // it.
                get { return (BarChart)typeof(Form_Main).GetField("barchart", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this); }
            }

            /// <summary>
            /// The press and the release are at the same point, so the distance test of Form_Main
            /// sees a click and not a drag.
            /// </summary>
            public void RightClick(Point pt)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Right, 1, pt.X, pt.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Right, 1, pt.X, pt.Y, 0));
            }
        }

        // Job 1: each set's bars in its colour, from the base level to the value, within the part
        // the fill coefficients give.
        [Fact]
        public void Chart_DrawsBarsOfEachSetFromTheBaseLevel()
        {
            BarChart chart = NewChart();
            // Each call draws the chart on a fresh 400 by 200 bitmap, so a change made to the
            // chart between calls shows in the next pixel read.
            Func<int, int, int> pixel = (x, y) =>
            {
                using (Bitmap bmp = new Bitmap(400, 200))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    chart.Draw(g);
                    return bmp.GetPixel(x, y).ToArgb();
                }
            };
            int clr0 = chart.Colors[0].ToArgb(), clr1 = chart.Colors[1].ToArgb();
            // set 0 part 0: x 115-150, y 83-117; set 1 part 0: x 150-185, y 117-150
            Assert.Equal(clr0, pixel(130, 100));
            // Points above the bars, and x 105 in the empty start of the part, stay free of the
            // bar colours.
            Assert.NotEqual(clr0, pixel(130, 80));
            Assert.Equal(clr1, pixel(165, 130));
            Assert.NotEqual(clr1, pixel(165, 110));
            Assert.NotEqual(clr0, pixel(105, 100));

            // Base level 5 lies at y 100, so the set 1 bar now runs from y 100 down to its -10 at
            // y 150 and takes in y 110.
            chart.BaseLevel = 5;
            Assert.Equal(clr1, pixel(165, 110));
            // The bars now start at the left edge of the part, so x 105 falls in the set 0 bar,
            // and y 95 lies between its value at y 83 and the base at y 100.
            chart.FillCoefficients(0, 1);
            Assert.Equal(clr0, pixel(105, 95));
        }

        // Job 1: the left button drags the chart with its scales and comments, and each of them alone.
        [Fact]
        public void Mover_DragsChartWithScalesAndComments_AndEachAlone()
        {
            BarChart chart = NewChart();
            chart.AddComment(0.5, -0.2, "Title", form.Font, 0, Color.Black);
            CommentToRect cmnt = chart.Comments[0];
            // The comment's place is given in parts of the area: x 100 + 0.5 * 200 = 200, y 50 -
            // 0.2 * 100 = 30.
            Assert.Equal(new Point(200, 30), cmnt.AnchorPoint);
            Mover mover = new Mover(form);
            mover.Add(cmnt);
            mover.Add(chart.NumScale);
            mover.Add(chart.TextScale);
            mover.Add(chart);

            // A press inside the area drags the chart, and the shift of (20, 10) moves the area,
            // both scales and the comment; 10 on the numeric scale goes from y 83 to 93.
            MoverTests.Drag(mover, new Point(250, 60), new Point(270, 70), MouseButtons.Left);
            Assert.Equal(new Rectangle(120, 60, 200, 100), chart.MainArea.Area);
            Assert.Equal(new Rectangle(120, 60, 0, 100), chart.NumScale.LineRect);
            Assert.Equal(new Rectangle(120, 160, 200, 1), chart.TextScale.LineRect);
            Assert.Equal(new Point(220, 40), cmnt.AnchorPoint);
            Assert.Equal(93, chart.NumScale.Coordinate(10));

            // Each scale moves only across its own line: the numeric scale at x 120 takes just dx
            // -17 to x 103, and the text scale at y 160 takes just dy 12 to y 172. The comment
            // takes its full shift, and the area stays put.
            MoverTests.Drag(mover, new Point(117, 100), new Point(100, 110), MouseButtons.Left);
            MoverTests.Drag(mover, new Point(200, 162), new Point(210, 174), MouseButtons.Left);
            MoverTests.Drag(mover, new Point(220, 40), new Point(230, 35), MouseButtons.Left);
            Assert.Equal(new Rectangle(120, 60, 200, 100), chart.MainArea.Area);
            Assert.Equal(new Rectangle(103, 60, 0, 100), chart.NumScale.LineRect);
            Assert.Equal(new Rectangle(120, 172, 200, 1), chart.TextScale.LineRect);
            Assert.Equal(new Point(230, 35), cmnt.AnchorPoint);
        }

        // Job 2: the dialog writes the dragged filling and the typed base level to the chart and
        // tells the host.
        [Fact]
        public void Dialog_FillingAndBaseLevelReachTheChart()
        {
            BarChart chart = NewChart();
            using (Dialog dlg = new Dialog())
            {
                // InitParams also sets the chart's ParamsForm to this dialog, which is checked
                // below.
                dlg.InitParams(chart, "Bar chart", () => { });
                int changes = 0;
                dlg.Changed += (s, e) => changes++;
                Assert.Same(dlg, chart.ParamsForm);
                TwoEndFiller filler = dlg.Field<TwoEndFiller>("filler");
                double filled = filler.FilledPart;

                // Dragging the end 10 pixels to the left shortens the filled part, and the chart
                // takes both parts from the filler.
                dlg.DragFillerEnd(-10);
                Assert.True(filler.FilledPart < filled);
                Assert.Equal(filler.FilledPart, chart.ColoredPart);
                Assert.Equal(filler.LeftEmpty, chart.EmptyStartPart);

                TextBox text = (TextBox)dlg.Controls.Find("textBaseLevel", true)[0];
                text.Text = "7.5";
                // Return makes the dialog apply the typed value: the chart gets 7.5 while the box
                // is rewritten as 8, and the drag and this change each raised Changed once.
                Invoke(text, "OnKeyDown", new KeyEventArgs(Keys.Return));
                Assert.Equal(7.5, chart.BaseLevel);
                Assert.Equal("8", text.Text);
                Assert.Equal(2, changes);
            }
        }

        [Fact]
        public void Dialog_SampleDroppedPastOthersMovesItsColour()
        {
            BarChart chart = NewChart();
            chart.Colors.Add(Color.Red);
            Color[] clrs = chart.Colors.ToArray();
            using (Dialog dlg = new Dialog())
            {
                dlg.InitParams(chart, "Bar chart", null);
                List<RectSample> samples = dlg.Field<List<RectSample>>("rcSamples");
                // Dropping sample 0 five pixels past the left edge of sample 1 swaps the first two
                // colours; dropping the last sample just before the first moves its colour to the
                // front.
                dlg.Drag(samples[0].Center, new Point(samples[1].X + 5, samples[0].Y));
                Assert.Equal(new[] { clrs[1], clrs[0], clrs[2] }, chart.Colors);
                // The list is read again, so the second drag starts from the samples as the dialog
                // holds them after the first drop.
                samples = dlg.Field<List<RectSample>>("rcSamples");
                dlg.Drag(samples[2].Center, new Point(samples[0].X - 5, samples[2].Y));
                Assert.Equal(new[] { clrs[2], clrs[1], clrs[0] }, chart.Colors);
            }
        }

        // RefreshView rebuilds the samples and the filler; the mover must drag the new ones.
        [Fact]
        public void Dialog_AfterRefreshViewTheDraggedFillerStillSetsTheChart()
        {
            BarChart chart = NewChart();
            using (Dialog dlg = new Dialog())
            {
                dlg.InitParams(chart, "Bar chart", null);
                chart.Colors.Add(Color.Red);
                dlg.RefreshView();
                double filled = chart.ColoredPart;
                dlg.DragFillerEnd(-10);
                Assert.True(chart.ColoredPart < filled);
                Assert.Equal(dlg.Field<TwoEndFiller>("filler").FilledPart, chart.ColoredPart);
            }
        }

        [Fact]
        public void Filler_EndsAndFilledPartStayWithinTheStrip()
        {
            // The strip is 100 pixels wide, so one pixel is 0.01; an empty start of 0.2 and a
            // filled part of 0.5 put the end at 0.7.
            TwoEndFiller filler = new TwoEndFiller(new Rectangle(0, 0, 100, 4), 0.2, 0.5);
            Action<int, int, double, double> drag = (node, dx, leftEmpty, filledPart) =>
            {
                filler.MoveNode(node, dx, 0, Point.Empty, MouseButtons.Left);
                Assert.Equal(leftEmpty, filler.LeftEmpty, 6);
                Assert.Equal(filledPart, filler.FilledPart, 6);
            };
            // The start dragged 70 pixels stops at the end, 0.7, leaving nothing filled. The end
            // dragged 60 pixels stops at the strip's end, 1.0, leaving 0.3 filled. The whole part
            // dragged 90 pixels either way stops at 0 and at 1.0 - 0.3 = 0.7.
            drag(0, 70, 0.7, 0);
            drag(1, 60, 0.7, 0.3);
            drag(2, -90, 0, 0.3);
            drag(2, 90, 0.7, 0.3);
        }

        // Jobs 3 and 4: in the main form a right click that does not move opens the one dialog of
        // the chart, of its numeric scale or of its text scale; the scale's dialog reaches the bars.
        [Fact]
        public void MainForm_RightClickOpensOneDialogOfChartOrItsScales()
        {
            using (MainForm main = new MainForm())
            {
                // The first click inside the chart's area opens its dialog, and the second only
                // brings it forward. X 466 lies just left of the area, which starts at x 470, on
                // the numeric scale; y 624 lies just below the area's bottom at 620, on the text
                // scale.
                main.RightClick(new Point(700, 450));
                main.RightClick(new Point(700, 450));
                main.RightClick(new Point(466, 450));
                main.RightClick(new Point(600, 624));
                // Application.OpenForms lists every shown form, so exactly three matches means one
                // dialog each, and the repeated click opened no second chart dialog.
                Form[] dlgs = Application.OpenForms.Cast<Form>().Where(f => f is Form_BarChartParams
                    || f is Form_VerScaleParams || f is Form_TextScaleParams).ToArray();
                try
                {
                    Assert.Equal(3, dlgs.Length);
                    Assert.Same(main.Chart.ParamsForm, dlgs.OfType<Form_BarChartParams>().Single());
                    Assert.Same(main.Chart.TextScale.ParamsForm, dlgs.OfType<Form_TextScaleParams>().Single());
                    Form_VerScaleParams dlgScale = main.Chart.NumScale.VerParamsForm;
                    TextBox textLT = (TextBox)dlgScale.Controls.Find("textLT", true)[0];
                    textLT.Text = "50";
                    // A carriage return through OnKeyPress makes the scale's dialog apply the
                    // typed 50 to the scale's ValueLT.
                    Invoke(textLT, "OnKeyPress", new KeyPressEventArgs('\r'));
                    Assert.Equal(50, main.Chart.NumScale.ValueLT);
                }
                finally
                {
                    // The dialogs were shown on their own, without the main form as owner, so each
                    // is disposed here.
                    foreach (Form dlg in dlgs) dlg.Dispose();
                }
            }
        }
    }
}
