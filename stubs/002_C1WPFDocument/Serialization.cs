// Stand-in for C1.WPF.Document's serializer (C1.WPF.Document.Serialization), with the one member
// its document files call: the text form of a CornerRadius. The other readers, writers and
// interfaces that the files name are C1.Document.Serialization's (imported project-wide).
using System.Globalization;

namespace C1.WPF.Document.Serialization
{
    internal static class C1Serializer
    {
        /// <summary>
        /// One number when all eight radii are equal, two (X, Y) when all corners share them,
        /// else the eight radii in the order of CornerRadius's eight-value constructor.
        /// </summary>
        internal static string CornerRadiusToString(CornerRadius value)
        {
            var ci = CultureInfo.InvariantCulture;
            if (value.All.HasValue)
                return value.All.Value.ToString(ci);
            if (value.AllX.HasValue && value.AllY.HasValue)
                return string.Join(",", value.AllX.Value.ToString(ci), value.AllY.Value.ToString(ci));
            return string.Join(",",
                value.TopLeftX.ToString(ci), value.TopLeftY.ToString(ci),
                value.TopRightX.ToString(ci), value.TopRightY.ToString(ci),
                value.BottomLeftX.ToString(ci), value.BottomLeftY.ToString(ci),
                value.BottomRightX.ToString(ci), value.BottomRightY.ToString(ci));
        }
    }
}
