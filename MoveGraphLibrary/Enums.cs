using System;

namespace MoveGraphLibrary
{
    public delegate void Delegate_NoParams();

    // Resizing of an object; the values are stored as int, so they keep their order.
    public enum Resizing { None, NS, WE, Any }

    // The moves that a node of a cover allows. A None node is ignored by the Mover. A Transparent
    // node lets the search go on to the next object, so the objects under it can be caught.
    public enum MovementFreedom { None, NS, WE, Any, Transparent }

    public enum Side { N, S, W, E }

    // The point of a text that is placed at the anchor point; node i of a text sample is basis i.
    public enum TextBasis { NW, N, NE, W, M, E, SW, S, SE }

    // Safe keeps the mouse point of a drag inside the client area of the Mover's form.
    public enum Clipping { Unsafe, Safe }

    public enum LineDir { Hor, Ver }

    // How Auxi_Convert.ClrToStr shows a colour.
    public enum ColorStr { IN_ROWS }

    // How Auxi_Common.FileNameView shows a path.
    public enum NameView { AfterLastDivider }

    // Parameters of an object that its tuning form must not change.
    [Flags]
    public enum Immutable { Comments = 1, ValueLT = 2, ValueRB = 4, ValuesSwap = 8 }

    public enum Rotation { Clockwise, Counterclock }

    // The part of an object that its tuning form shows anew.
    public enum ViewPart { Angles, Border }

    public enum ElementType_DependentFrame { CommentedControl, FramedControl }

    public enum Board { Transparent, Opaque }

    public enum GridOrigin { ByStep, ByMinLines }

    public enum TicksSide { Left, Right }
}
