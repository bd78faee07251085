// Stand-in for C1.WPF.Grid.Excel's GridRowColRanges and GridRowColRangesOptions, which no file of
// the part holds: the rows or columns that an export takes, as a set of indexes in the ordered-set
// notation ("5,8-10"; empty or null: no restriction; a lone index: the first one taken, all from it
// on) and the options that narrow them further, as the exporter reads them and the application's
// grid export makes them (rows "0": the visible rows from the first).
using System;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    [Flags]
    public enum GridRowColRangesOptions
    {
        None = 0,
        VisibleOnly = 1,
        /// <summary>
        /// The same as VisibleOnly.
        /// </summary>
        IsVisible = VisibleOnly,
        SelectedOnly = 2,
        /// <summary>
        /// The set lists the indexes to leave out rather than the only ones to take.
        /// </summary>
        ExludeRange = 4,
        RenderFrozen = 8,
        ExcludeEmpty = 16,
        RenderGroups = 32
    }

    public class GridRowColRanges
    {
        public GridRowColRanges(string ranges, GridRowColRangesOptions options = GridRowColRangesOptions.None)
        {
            if (int.TryParse(ranges, out var first))
            {
                // All from the first index on: the indexes before it are the ones left out.
                RangedSet = first > 0 ? new C1OrderedSet(0, first - 1) : new C1OrderedSet();
                options |= GridRowColRangesOptions.ExludeRange;
            }
            else
            {
                RangedSet = string.IsNullOrWhiteSpace(ranges) ? new C1OrderedSet() : C1OrderedSet.Parse(ranges);
            }
            Options = options;
        }

        /// <summary>
        /// The indexes given (left out under ExludeRange); empty when the ranges put no restriction.
        /// </summary>
        public C1OrderedSet RangedSet { get; }

        public GridRowColRangesOptions Options { get; }
    }
}
