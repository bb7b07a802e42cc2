// Stand-in for the outside Ppb control framework, which can't be had (see README.md):
// only the members that SelmeVel calls, written from its callers.
using System;
using System.Drawing;

namespace Ppb
{
    public static class math
    {
        /// <summary>True when value lies between min and max, both included.</summary>
        public static bool Between(int value, int min, int max)
        {
            return value >= min && value <= max;
        }
    }

    public static class Extensions
    {
        public static Point SnapGrid(this Point p, int grid)
        {
            if (grid <= 0) return p;
            return new Point((int)Math.Round(p.X / (double)grid) * grid, (int)Math.Round(p.Y / (double)grid) * grid);
        }

        public static Brush BrushCache(this Graphics g, Color color)
        {
            return Drawing.Cache.Brush(color);
        }

        public static Pen PenCache(this Graphics g, Color color)
        {
            return Drawing.Cache.Pen(color);
        }

        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}
