/*
 * Tests for a vertical Scale: its dialog, dragging by a Mover, the grid step and values, adjusted
 * end values, swapping the ends, the frame around the ticks, and following a related rectangle.
 * NewScale builds the same scale for every test: related rectangle (100, 100, 200, 300), a line at
 * x 80, and end values 97 at the top and -13 at the bottom, as the asserts on LineRect, ValueLT
 * and ValueRB show.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MoveGraphLibrary;
using Xunit;

namespace Tests
{
    public class ScaleTests
    {
        private static Scale NewScale(Form form)
        {
            return new Scale(form, new Rectangle(100, 100, 200, 300), LineDir.Ver, 80, 97, -13);
        }

        [Fact]
        public void DialogWritesTypedEndValueToScale()
        {
            using (Form host = new Form())
            using (Form_VerScaleParams form = new Form_VerScaleParams(null))
            {
                Scale scale = NewScale(host);
                int changes = 0;
                form.InitParams(scale, "Scale", null);
                form.Changed += (s, e) => changes++;
                TextBox textLT = (TextBox)form.Controls.Find("textLT", true)[0];
                textLT.Text = "250";
                // OnKeyPress is protected, so it is invoked by reflection. The Enter key commits
                // the typed 250 to ValueLT.
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(textLT, new object[] { new KeyPressEventArgs('\r') });
                Assert.Equal(250, scale.ValueLT);
                // Changed was subscribed after InitParams, so the count includes only that commit.
                Assert.Equal(1, changes);
                Assert.Same(form, scale.VerParamsForm);
            }
        }

        [Fact]
        public void MoverDragsScaleAcrossItsLineWithItsComment()
        {
            using (Form form = new Form())
            {
                Scale scale = NewScale(form);
                scale.AddComment(new CommentToRect(form, scale.LineRect, new Point(40, 250), "units", form.Font, 90, Color.Black));
                Mover mover = new Mover(form);
                mover.Add(scale);
                // The point (80, 200) is on the line. Moving to (60, 230) shifts it by -20 in x
                // only; it keeps its top of 100 and height of 300, and the comment moves from x 40
                // to 20.
                Assert.True(mover.Catch(new Point(80, 200)));
                mover.Move(new Point(60, 230));
                mover.Release();
                Assert.Equal(new Rectangle(60, 100, 0, 300), scale.LineRect);
                scale.Comments[0].DefineCover();
                Assert.Equal(new Point(20, 250), Auxi_Geometry.Middle(Rectangle.Round(scale.Comments[0].Cover[0].Rectangle)));
            }
        }

        [Fact]
        public void GridComesFromMinLinesOrStep()
        {
            using (Form form = new Form())
            {
                Scale scale = NewScale(form);
                // The default step of 20 gives grid lines from 80 down to 0 inside the range
                // -13..97.
                Assert.Equal(20, scale.GridStep);
                Assert.Equal(new double[] { 80, 60, 40, 20, 0 }, scale.GridValues());
                // Asking for at least ten lines halves the step to 10.
                scale.MinGridLines = 10;
                Assert.Equal(10, scale.GridStep);
                scale.GridOrigin = GridOrigin.ByStep;
                Assert.Equal(10, scale.GridStep);
                // A step of 0 is refused, so 10 stays.
                scale.GridStep = 0;
                Assert.Equal(10, scale.GridStep);
                scale.GridStep = 25;
                Assert.Equal(new double[] { 75, 50, 25, 0 }, scale.GridValues());
            }
        }

        [Fact]
        public void AdjustedEndsGoOutwardToGridAndBack()
        {
            using (Form form = new Form())
            {
                Scale scale = NewScale(form);
                // Adjusted ends move outward to grid lines: 97 goes up to 100 and -13 down to -20.
                // These values then map to the line's ends at y 100 and 400.
                scale.AdjustLT = true;
                scale.AdjustRB = true;
                Assert.Equal(100, scale.ValueLT);
                Assert.Equal(-20, scale.ValueRB);
                Assert.Equal(100, scale.Coordinate(100));
                Assert.Equal(400, scale.Coordinate(-20));
                // Clearing the flag brings back the typed 97.
                scale.AdjustLT = false;
                Assert.Equal(97, scale.ValueLT);
            }
        }

        [Fact]
        public void EndsSwapUnlessImmutableAndNeverGetEqual()
        {
            using (Form form = new Form())
            {
                Scale scale = NewScale(form);
                // Both assignments would make the ends equal, so they are refused and 97 stays at
                // the top.
                scale.ValueLT = -13;
                scale.ValueRB = 97;
                Assert.Equal(97, scale.ValueLT);
                Assert.True(scale.SwapEndValues());
                Assert.Equal(-13, scale.ValueLT);
                Assert.Equal(97, scale.ValueRB);
                scale.ImmutableParams = Immutable.ValuesSwap;
                // With ValuesSwap immutable, SwapEndValues returns false and changes nothing.
                Assert.False(scale.SwapEndValues());
                Assert.Equal(-13, scale.ValueLT);
            }
        }

        [Fact]
        public void FrameHoldsTicksOnTheirSide()
        {
            using (Form form = new Form())
            {
                Scale scale = NewScale(form);
                // With no numbers shown, the frame holds only the ticks: 6 px from 74 to 80, left
                // of the line, and from 80 to 86 after FlipTicks.
                scale.ShowNumLT = scale.ShowNumInner = scale.ShowNumRB = false;
                Assert.Equal(Rectangle.FromLTRB(74, 100, 80, 400), scale.Frame);
                scale.FlipTicks();
                Assert.Equal(Rectangle.FromLTRB(80, 100, 86, 400), scale.Frame);
            }
        }

        [Fact]
        public void LineAndCommentsFollowRelatedRect()
        {
            using (Form form = new Form())
            {
                Scale scale = NewScale(form);
                scale.AddComment(new CommentToRect(form, scale.LineRect, new Point(40, 250), "units", form.Font, 90, Color.Black));
                // The line keeps its 20 px distance from the left side, so it lands at 150 - 20 =
                // 130 and spans the new height 50..650.
                scale.NewRelatedRect(new Rectangle(150, 50, 100, 600));
                Assert.Equal(new Rectangle(130, 50, 0, 600), scale.LineRect);
                scale.Move(10, 5);
                Assert.Equal(new Rectangle(140, 55, 0, 600), scale.LineRect);
                // The comment follows the line's 60 px shift in x. Its y of 250, halfway down the
                // old span of 100..400, becomes 350 halfway down 50..650, plus the 5 from Move.
                scale.Comments[0].DefineCover();
                Assert.Equal(new Point(100, 355), Auxi_Geometry.Middle(Rectangle.Round(scale.Comments[0].Cover[0].Rectangle)));
            }
        }
    }
}
