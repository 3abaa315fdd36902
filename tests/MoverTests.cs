/*
 * Holds mouse helpers that other test classes reuse, and tests how a Mover catches, moves and
 * releases objects. Mouse invokes a form's protected OnMouse methods by reflection, and the first
 * Drag chains a down, two moves and an up through it. The second Drag does the same directly on a
 * Mover, and Field reads a private instance field. The tests cover SimpleFrame nodes and size
 * limits inside Form_Main, which of two overlapping objects gets the catch, and how the mouse
 * button and Clipping.Safe affect moves.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MoveGraphLibrary;
using TheoryOfMoveableObjects;
using Xunit;

namespace Tests
{
    public class MoverTests
    {
        // Raises the form's own mouse events, as the user's mouse does.
        internal static void Mouse(Form form, string name, MouseButtons mb, Point pt)
        {
            // GetMethod finds the protected method declared on Control; invoking it on the form
            // dispatches virtually, so the form's overrides and handlers run as for a real mouse
            // event.
            typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { new MouseEventArgs(mb, 1, pt.X, pt.Y, 0) });
        }

        internal static void Drag(Form form, Point from, Point to, MouseButtons mb)
        {
            Mouse(form, "OnMouseDown", mb, from);
            // The halfway move gives the handlers an intermediate position before the end point.
            Mouse(form, "OnMouseMove", mb, new Point((from.X + to.X) / 2, (from.Y + to.Y) / 2));
            Mouse(form, "OnMouseMove", mb, to);
            Mouse(form, "OnMouseUp", mb, to);
        }

        internal static void Drag(Mover mover, Point from, Point to, MouseButtons mb)
        {
            // The third argument true is the flag that lets a right-button catch reach MoveNode,
            // as Move_FollowsNodeFreedomButtonAndClipping shows.
            Assert.True(mover.Catch(from, mb, true));
            mover.Move(to);
            mover.Release();
        }

        internal static T Field<T>(object obj, string name)
        {
            // If no such field exists, GetField returns null and the call throws, failing the
            // test.
            return (T)obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        [Fact]
        public void MainForm_CornerSideBorderAndTextDrags()
        {
            using (Form_Main form = new Form_Main())
            {
                SimpleFrame frame = Field<SimpleFrame>(form, "frame");
                TextM text = Field<TextM>(form, "text");
                RectangleF rc = frame.Bounds;
                Point ptText = text.Location;

                // bottom-right corner resizes, the right side's middle widens
                Drag(form, Point.Round(new PointF(rc.Right, rc.Bottom)), Point.Round(new PointF(rc.Right + 30, rc.Bottom + 20)), MouseButtons.Left);
                Assert.Equal(new SizeF(rc.Width + 30, rc.Height + 20), frame.Bounds.Size);
                rc = frame.Bounds;
                // Dragging the right side's middle node by (10, 40) changes only the width; the
                // vertical part is ignored, and the text stays where it was.
                Drag(form, Point.Round(new PointF(rc.Right, rc.Top + rc.Height / 2)), Point.Round(new PointF(rc.Right + 10, rc.Top + rc.Height / 2 + 40)), MouseButtons.Left);
                Assert.Equal(new SizeF(rc.Width + 10, rc.Height), frame.Bounds.Size);
                Assert.Equal(ptText, text.Location);

                // the border moves the frame with its text
                rc = frame.Bounds;
                // Forty pixels along the top edge, away from the nodes, lies on the border;
                // dragging there moves the frame and its text together by (20, 30).
                Drag(form, Point.Round(new PointF(rc.Left + 40, rc.Top)), Point.Round(new PointF(rc.Left + 60, rc.Top + 30)), MouseButtons.Left);
                Assert.Equal(rc.Location + new SizeF(20, 30), frame.Bounds.Location);
                Assert.Equal(ptText + new Size(20, 30), text.Location);

                // the text inside moves alone; the right button changes nothing
                rc = frame.Bounds;
                Point ptIn = text.Location + new Size(5, 5);
                Drag(form, ptIn, ptIn + new Size(15, 10), MouseButtons.Left);
                // The expected (35, 40) is the earlier border offset (20, 30) plus this drag's
                // (15, 10).
                Assert.Equal(ptText + new Size(35, 40), text.Location);
                Assert.Equal(rc, frame.Bounds);
                // A right-button drag on the border leaves the frame's bounds unchanged.
                Drag(form, Point.Round(new PointF(rc.Left + 40, rc.Top)), new Point(500, 500), MouseButtons.Right);
                Assert.Equal(rc, frame.Bounds);
            }
        }

        [Fact]
        public void SimpleFrame_KeepsMinimumSideOnEachAxis()
        {
            SimpleFrame frame = new SimpleFrame(new RectangleF(100, 100, 25, 100), Color.Blue);
            // In a 25-wide frame, node 0 (top-left) moved by (10, -5) changes only the height,
            // giving top 95 and height 105. Narrowing to 15 would fall below the 20-pixel minimum
            // width shown below.
            Assert.True(frame.MoveNode(0, 10, -5, Point.Empty, MouseButtons.Left));
            Assert.Equal(new RectangleF(100, 95, 25, 105), frame.Bounds);
            // Node 7, the left middle, moved 10 right would also give 15, so it returns false;
            // node 5 with the right button returns false too.
            Assert.False(frame.MoveNode(7, 10, 0, Point.Empty, MouseButtons.Left));
            Assert.False(frame.MoveNode(5, 10, 0, Point.Empty, MouseButtons.Right));
            Assert.Equal(25, frame.Width);
            // A frame asked for at 5×5 is made 20 wide when it is built.
            Assert.Equal(20, new SimpleFrame(new RectangleF(0, 0, 5, 5), Color.Blue).Width);
        }

        [Fact]
        public void Catch_TransparentNodePassesOnAndNoneNodesAreIgnored()
        {
            Mover mover = new Mover();
            SimpleFrame frame = new SimpleFrame(new RectangleF(100, 100, 200, 200), Color.Blue);
            RectSample sample = new RectSample(new Point(200, 200), 300, 300, Color.Red, Color.Black, Color.Black, true);
            mover.Add(frame);
            mover.Add(sample);
            // At (200, 200), inside the frame, the catch goes to the sample at index 1; on the
            // frame's top border at (140, 100) it goes to the frame at index 0, through node 9.
            Assert.True(mover.Catch(new Point(200, 200)));
            Assert.Equal(1, mover.CaughtObject);
            Assert.True(mover.Catch(new Point(140, 100)));
            Assert.Equal(0, mover.CaughtObject);
            Assert.Equal(9, mover.CaughtNode);

            // a fixed control that cannot move has no active node
            using (Button btn = new Button())
            {
                btn.Bounds = new Rectangle(10, 10, 80, 30);
                Mover moverBtn = new Mover();
                moverBtn.Add(new FramedControl(btn, Resizing.None, false));
                // (8, 25) is 2 pixels left of the button's left edge, and Catch returns false
                // there.
                Assert.False(moverBtn.Catch(new Point(8, 25)));
            }
        }

        [Fact]
        public void Move_FollowsNodeFreedomButtonAndClipping()
        {
            using (Form form = new Form())
            {
                form.ClientSize = new Size(400, 300);
                Mover mover = new Mover(form);
                mover.Clipping = Clipping.Safe;
                SimpleFrame frame = new SimpleFrame(new RectangleF(100, 100, 100, 100), Color.Blue);
                mover.Add(frame);

                // the top middle moves only up and down
                Assert.True(mover.Catch(new Point(150, 100)));
                // From the top middle, the mouse moves by (20, -10) and only the -10 applies: the
                // top goes to 90 and the height to 110.
                Assert.True(mover.Move(new Point(170, 90)));
                mover.Release();
                Assert.Equal(new RectangleF(100, 90, 100, 110), frame.Bounds);

                // a border drag reports a move, and the mouse point is kept in the form
                Assert.True(mover.Catch(new Point(130, 90)));
                // The mouse is asked to go to x 900 but is held at 399, the last column of the
                // 400-wide client area. The frame therefore moves by 399 - 130 = 269, and its left
                // edge ends at 369.
                Assert.True(mover.Move(new Point(900, 90)));
                Assert.True(mover.Release());
                Assert.Equal(399 - 130, frame.Bounds.Left - 100);
                // A second Release, with nothing caught, returns false.
                Assert.False(mover.Release());

                // the right button reaches MoveNode only when the catch allows it
                RectangleF rc = frame.Bounds;
                // Without the third argument, the right-button catch succeeds but Move returns
                // false.
                Assert.True(mover.Catch(new Point((int)rc.Left + 30, (int)rc.Top), MouseButtons.Right));
                Assert.False(mover.Move(new Point(10, 10)));
                mover.Release();
                // With the flag, Move returns true while the frame's bounds stay the same.
                Assert.True(mover.Catch(new Point((int)rc.Left + 30, (int)rc.Top), MouseButtons.Right, true));
                Assert.True(mover.Move(new Point(10, 10)));
                Assert.Equal(rc, frame.Bounds);
            }
        }
    }
}
