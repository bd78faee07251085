// Stand-in for the suite's fuzzy comparisons of layout sizes (FC), shared by the report engine
// (C1.Report) and the platform text layouts (C1.WPF.Document's C1DXTextLayout).
using System;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("C1.WPF.Document")]

namespace C1.Document
{
    /// <summary>
    /// Comparisons of layout sizes that ignore differences below a thousandth (of a twip or pixel).
    /// </summary>
    internal static class FC
    {
        const double Epsilon = 1e-3;

        public static int Compare(double a, double b) => EQ(a, b) ? 0 : (a < b ? -1 : 1);
        public static bool EQ(double a, double b) => Math.Abs(a - b) < Epsilon;
        public static bool L(double a, double b) => a < b - Epsilon;
        public static bool LEQ(double a, double b) => a < b + Epsilon;
        public static bool G(double a, double b) => a > b + Epsilon;
        public static bool GEQ(double a, double b) => a > b - Epsilon;
    }
}
