using C1.Chart;
using C1.Document.FlexChart;
using C1.Document.Serialization;
using System.ComponentModel;

namespace C1.Report.FlexChart
{
    /// <summary>
    /// Describes the DataLabel element of FlexChart.
    /// </summary>
    public class DataLabel : DataLabelBase
    {
        /// <summary>
        /// Hides the base constant of the same name with None; code that uses
        /// DataLabelBase.DefaultPosition sees a different value.
        /// </summary>
        internal new const LabelPosition DefaultPosition = LabelPosition.None;

        LabelPosition _pos;

        internal DataLabel(FlexChartField chartField) : base(chartField)
        {
        }

        internal override bool ShouldSerialize()
        {
            // A position other than None is enough to make the label worth saving, even if every
            // base value is at its default.
            return base.ShouldSerialize() || _pos != DefaultPosition;
        }

        internal override void Reset()
        {
            base.Reset();
            // The base reset runs first, then the position, so the shadowed default here is the
            // one that applies.
            _pos = DefaultPosition;
        }

        internal override IC1PropsTable GetPropsTable()
        {
            return PropsTable;
        }

        /// <summary>Assigns values of another object to this one.</summary>
        /// <param name="source">The object to assign values from.</param>
        public override void AssignFrom(object source)
        {
            // The base values are copied even when the source is not a DataLabel; only the
            // position is then skipped.
            base.AssignFrom(source);
            var src = source as DataLabel;
            if (src == null) return;
            _pos = src._pos;
        }

        /// <summary>Creates a copy of this instance.</summary>
        public override object CreateSame()
        {
            // The base constructor reads the field's font, so the owning field is passed.
            return new DataLabel(Owner as FlexChartField);
        }

        /// <summary>
        /// Copy this DataLabel object to the given destination.
        /// </summary>
        /// <param name="dst">Destination object.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void CopyTo(C1.Document.FlexChart.DataLabelBase dst)
        {
            // The cast assumes the destination is a document-side DataLabel; any other
            // DataLabelBase throws.
            base.CopyTo(dst);
            ((C1.Document.FlexChart.DataLabel)dst).Position = Position;
        }

        /// <summary>
        /// Gets or sets a value that indicates the position of a data label relative to the data point it describes.
        /// </summary>
        [DefaultValue(DefaultPosition)]
        public LabelPosition Position
        {
            get
            {
                return _pos;
            }
            set
            {
                if (_pos == value) return;
                _pos = value;
                OnPropertyChanged();
            }
        }

        private static readonly DataLabelPropsTable PropsTable = new DataLabelPropsTable();

        private class DataLabelPropsTable : DataLabelBase.DataLabelPropsTable<DataLabel>
        {
            public DataLabelPropsTable()
            {
                // The writer compares against this class's None default, not the base one.
                RegisterProp(nameof(FlexChart.DataLabel.Position),
                    delegate (C1WriterBase w, DataLabel o) { w.WriteEnum(nameof(FlexChart.DataLabel.Position), o._pos, DefaultPosition); },
                    delegate (C1ReaderBase r, DataLabel o) { o._pos = r.ReadEnum<LabelPosition>(); }
                    );
            }
        }
    }
}
