using System;
using System.Drawing;

namespace MoveGraphLibrary
{
    public static class Auxi_Colours
    {
        private static Color[] predefined = new Color[] { Color.Yellow, Color.LightGreen, Color.Cyan, Color.Orange,
            Color.Violet, Color.LightBlue, Color.Pink, Color.Gold, Color.LightSalmon, Color.Aquamarine, Color.Khaki, Color.Plum };

        // The colour that lies the part coef of the way from clr0 to clr1.
        public static Color IntermediateClr(double coef, Color clr0, Color clr1)
        {
            return Color.FromArgb(Between(coef, clr0.A, clr1.A), Between(coef, clr0.R, clr1.R),
                Between(coef, clr0.G, clr1.G), Between(coef, clr0.B, clr1.B));
        }

        private static int Between(double coef, int n0, int n1)
        {
            return Math.Min(255, Math.Max(0, Convert.ToInt32(n0 + coef * (n1 - n0))));
        }

        // The i-th colour of the default palette; the palette repeats itself.
        public static Color ColorPredefined(int i)
        {
            return predefined[Math.Abs(i) % predefined.Length];
        }
    }
}
