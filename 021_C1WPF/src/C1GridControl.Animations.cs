using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;
using C1.WPF.Localization;

#if MIGRATION
namespace C1.WPF
#else
namespace C1.WPF.Grid
#endif
{
    partial class C1GridControl
    {
        #region FlexGridAnimation
        private class FlexGridAnimation
        {
            public enum AnimationKind
            {
                Expand,
                Collapse,
                Move,
            }
            public AnimationKind Kind { get; set; }
            public int StartingIndex { get; set; }
            public int Count { get; set; }
            public double Offset { get; set; }

            // Desired Effect
            public int OldIndex { get; internal set; }
            public int NewIndex { get; internal set; }
            public bool IsRow { get; internal set; }
        }
        private class FlexGridAnimationChange
        {
            public bool IsOld;
            public bool IsRow = true;
            public int Index;
            public List<GridControlCellView> Cells;
            public double OffsetStart;
            public double OffsetEnd;
            public double OpacityStart = 1d;
            public double OpacityEnd = 1d;
            public double ClipStart;
            public double ClipEnd;
            public int? ZIndex;

            public bool HasChanges
            {
                get => OffsetStart != 0d || OffsetEnd != 0d || OpacityStart != 1d || OpacityEnd != 1d || ClipStart != 0d || ClipEnd != 0d || ZIndex.HasValue;
            }

            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                if (OffsetStart != 0d || OffsetEnd != 0d)
                {
                    sb.Append($"Offset({OffsetStart}=>{OffsetEnd})");
                }
                if (OpacityStart != 1d || OpacityEnd != 1d)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(", ");
                    }
                    sb.Append($"Opacity({OpacityStart}=>{OpacityEnd})");
                }
                if (ClipStart != 0d || ClipEnd != 0d)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(", ");
                    }
                    sb.Append($"Clip({ClipStart}=>{ClipEnd})");
                }
                if (ZIndex.HasValue)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(", ");
                    }
                    sb.Append($"Z-Index({ZIndex.Value})");
                }

                return sb.ToString();
            }
        }
        #endregion FlexGridAnimation
    }
}
