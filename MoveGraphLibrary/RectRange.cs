namespace MoveGraphLibrary
{
    /// <summary>
    /// Limits of the sizes to which an object can be resized.
    /// </summary>
    public class RectRange
    {
        private int minW, maxW, minH, maxH;

        public RectRange(int minWidth, int maxWidth, int minHeight, int maxHeight)
        {
            minW = minWidth;
            maxW = maxWidth;
            minH = minHeight;
            maxH = maxHeight;
        }

        public int MinWidth { get { return minW; } }
        public int MaxWidth { get { return maxW; } }
        public int MinHeight { get { return minH; } }
        public int MaxHeight { get { return maxH; } }
    }
}
