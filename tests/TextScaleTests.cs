/*
 * Tests for TextScale, a scale that marks its line with strings. They cover placing texts through
 * a sample spot in the dialog, Mover drags of the scale and of its comment, which parts may be
 * hidden, tick length and side, text order, basis and angle, and following a related rectangle.
 * Middle rebuilds an object's cover and returns the rounded centre of its first rectangle.
 * MoverTests.Field and MoverTests.Mouse reach the dialog's private sample and protected mouse
 * handlers.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MoveGraphLibrary;
using Xunit;

namespace Tests
{
    public class TextScaleTests
    {
        private static Point Middle(GraphicalObject obj)
        {
            obj.DefineCover();
            RectangleF rc = obj.Cover[0].Rectangle;
            return Point.Round(new PointF(rc.X + rc.Width / 2, rc.Y + rc.Height / 2));
        }

        [Fact]
        public void DialogPlacesTextsWhereTheSampleSpotIsPressed()
        {
            using (Form host = new Form())
            using (Form_TextScaleParams form = new Form_TextScaleParams(null))
            {
                TextScale scale = new TextScale(host, new Rectangle(0, 0, 200, 100), LineDir.Hor, new string[] { "A", "B" });
                form.InitParams(scale, "Text scale", delegate { });
                int changed = 0;
                form.Changed += delegate { changed++; };
                SpottedTextSample sample = MoverTests.Field<SpottedTextSample>(form, "spottedSample");
                Point ptAnchor = sample.AnchorPoint;
                // The sample's cover is indexed by TextBasis, so this is the spot for SE.
                RectangleF spot = sample.Cover[(int)TextBasis.SE].Rectangle;
                Point pt = Point.Round(new PointF(spot.X + spot.Width / 2, spot.Y + spot.Height / 2));
                int dx = scale.TextsBasisXshift, dy = scale.TextsBasisYshift;

                // A click on the SE spot sets that basis and adds the spot's offset from the
                // anchor to the existing shifts. Changed fires once.
                MoverTests.Mouse(form, "OnMouseDown", MouseButtons.Left, pt);
                MoverTests.Mouse(form, "OnMouseUp", MouseButtons.Left, pt);

                Assert.Same(form, scale.ParamsForm);
                Assert.Equal(TextBasis.SE, scale.TextsBasis);
                Assert.Equal(dx + pt.X - ptAnchor.X, scale.TextsBasisXshift);
                Assert.Equal(dy + pt.Y - ptAnchor.Y, scale.TextsBasisYshift);
                Assert.Equal(1, changed);
            }
        }

        [Fact]
        public void MoverDragsScaleAcrossItsLineWithCommentsAndCommentsAlone()
        {
            using (Form form = new Form())
            {
                form.ClientSize = new Size(400, 300);
                TextScale scale = new TextScale(form, new Rectangle(50, 50, 200, 100), LineDir.Hor, new string[] { "A", "B" });
                scale.AddComment(new CommentToRect(form, scale.LineRect, new Point(150, 190), "Note", form.Font, 0, Color.Black));
                CommentToRect comment = scale.Comments[0];
                Mover mover = new Mover(form);
                mover.Add(comment);
                mover.Add(scale);
                Rectangle rcLine = scale.LineRect;
                Point ptComment = Middle(comment);

                // The line runs along the related rectangle's bottom at y 150. Dragging from (100,
                // 150) to (130, 110) moves it 40 px up only, and the comment, although added
                // separately, moves with it.
                Assert.True(mover.Catch(new Point(100, 150)));
                Assert.True(mover.Move(new Point(130, 110)));
                mover.Release();
                rcLine.Offset(0, -40);
                ptComment.Offset(0, -40);
                Assert.Equal(rcLine, scale.LineRect);
                Assert.Equal(ptComment, Middle(comment));

                // The comment caught on its own moves in both directions and leaves the line in
                // place.
                Assert.True(mover.Catch(ptComment));
                mover.Move(ptComment + new Size(20, 10));
                mover.Release();
                Assert.Equal(rcLine, scale.LineRect);
                Assert.Equal(ptComment + new Size(20, 10), Middle(comment));

                scale.LineColor = Color.Red;
                using (Bitmap bmp = new Bitmap(400, 300))
                using (Graphics grfx = Graphics.FromImage(bmp))
                {
                    scale.Draw(grfx);
                    // The point (100, 110) is on the moved line, so it must show the new line
                    // colour.
                    Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(100, 110).ToArgb());
                }
            }
        }

        [Fact]
        public void LastShownPartCannotBeHidden()
        {
            using (Form form = new Form())
            {
                TextScale scale = new TextScale(form, new Rectangle(0, 0, 200, 100), LineDir.Hor, new string[] { "A" });
                // Line and ticks are hidden, so hiding the texts as the last shown part is
                // refused.
                scale.ShowLine = false;
                scale.ShowTicks = false;
                scale.ShowTexts = false;
                Assert.True(scale.ShowTexts);

                scale.ShowTicks = true;
                scale.ShowTexts = false;
                Assert.False(scale.ShowTexts);
                Assert.True(scale.ShowTicks);
            }
        }

        // N is the side of the smaller coordinate for both directions, as the dialog's sketch draws it.
        [Fact]
        public void TicksKeepTheirLengthRangeAndFlipToTheOtherSide()
        {
            using (Form form = new Form())
            {
                TextScale hor = new TextScale(form, new Rectangle(0, 0, 200, 100), LineDir.Hor, new string[] { "A" });
                hor.ShowTexts = false;
                // Tick lengths are clamped to 0..20, so -3 becomes 0 and 50 becomes 20.
                hor.TicksLen = -3;
                Assert.Equal(0, hor.TicksLen);
                hor.TicksLen = 50;
                Assert.Equal(20, hor.TicksLen);
                Assert.Equal(Side.S, hor.TicksSide);
                // With texts hidden, the frame is the line plus 20 px ticks: y 100..120 below the
                // line, and 80..100 once flipped.
                Assert.Equal(new Rectangle(0, 100, 200, 21), hor.Frame);
                hor.FlipTicks();
                Assert.Equal(Side.N, hor.TicksSide);
                Assert.Equal(new Rectangle(0, 80, 200, 21), hor.Frame);

                TextScale ver = new TextScale(form, new Rectangle(0, 0, 200, 100), LineDir.Ver, new string[] { "A" });
                ver.ShowTexts = false;
                Assert.Equal(Side.N, ver.TicksSide);
                // A vertical scale starts with its ticks on side N, on the left, so the frame
                // spans x -5..0; after the flip it spans 0..5.
                Assert.Equal(new Rectangle(-5, 0, 6, 100), ver.Frame);
                ver.FlipTicks();
                Assert.Equal(new Rectangle(0, 0, 6, 100), ver.Frame);
            }
        }

        [Fact]
        public void FlippedDrawingDirectionPutsFirstTextAtTheEnd()
        {
            using (Form form = new Form())
            {
                TextScale scale = new TextScale(form, new Rectangle(0, 0, 100, 50), LineDir.Hor,
                    new string[] { "a rather long first text", "b" });
                // The long first text sticks out past x 0 at the left end. Once flipped it sits at
                // the right end, past x 100.
                Assert.True(scale.Frame.Left < 0);
                Assert.True(scale.Frame.Right <= 100);
                scale.FlipTextsDrawingDirection();
                Assert.Equal(0, scale.Frame.Left);
                Assert.True(scale.Frame.Right > 100);
            }
        }

        [Fact]
        public void TextsArePlacedByBasisShiftAndAngle()
        {
            using (Form form = new Form())
            {
                TextScale scale = new TextScale(form, new Rectangle(0, 0, 100, 100), LineDir.Hor, new string[] { "Text" });
                scale.ShowTicks = false;
                SizeF size = Auxi_Geometry.MeasureString(form, "Text", scale.Font);
                // Basis S with a y shift of -30 puts the text's bottom at y 70, so the frame top
                // is 70 minus the text height.
                scale.TextsPositioning(TextBasis.S, 0, -30);
                Assert.Equal(Rectangle.FromLTRB(0, 70 - (int)Math.Ceiling(size.Height), 100, 101), scale.Frame);

                // At π/2 the frame top becomes 70 minus half the text width, within one pixel of
                // rounding.
                scale.TextsAngle_Radian = Math.PI / 2;
                Assert.Equal(90, scale.TextsAngle, 6);
                Rectangle frame = scale.Frame;
                int top = 70 - (int)Math.Round(size.Width / 2);
                Assert.InRange(frame.Top, top - 1, top + 1);
                Assert.Equal(101, frame.Bottom);
            }
        }

        [Fact]
        public void NewRelatedRectKeepsLineDistanceFromNearerSideAndCommentsFollow()
        {
            using (Form form = new Form())
            {
                TextScale scale = new TextScale(form, new Rectangle(0, 0, 200, 100), LineDir.Hor, new string[] { "A" });
                // The line, at the rectangle's bottom (y 100), is moved down to 120. With the new
                // bottom at 150 it keeps its 20 px distance and lands at 170.
                scale.Move(0, 20);
                scale.AddComment(new CommentToRect(form, scale.LineRect, new Point(100, 150), "Note", form.Font, 0, Color.Black));

                scale.NewRelatedRect(new Rectangle(10, 50, 300, 100));
                Assert.Equal(new Rectangle(10, 170, 300, 1), scale.LineRect);
                // The comment's x of 100, at the old width's midpoint, becomes 160 at the new
                // midpoint, and its y follows the line's 50 px move.
                Assert.Equal(new Point(160, 200), Middle(scale.Comments[0]));

                scale.Move(0, -150);
                // The line at y 20 is now nearer the top (50), 30 px above it. With the new top at
                // 80, it lands at 50.
                scale.NewRelatedRect(new Rectangle(10, 80, 300, 200));
                Assert.Equal(50, scale.LineRect.Top);
            }
        }
    }
}
