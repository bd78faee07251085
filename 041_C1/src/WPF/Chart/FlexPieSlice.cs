using System.ComponentModel;
using System.Collections.ObjectModel;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Represents pie slice in <see cref="FlexPieSliceCollection"/>.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class FlexPieSlice : System.ComponentModel.INotifyPropertyChanged
    {
        private string _name;
        private double _value;

        /// <summary>
        /// Leaves Name null and Value 0, the same defaults the DefaultValue attributes declare.
        /// </summary>
        public FlexPieSlice() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlexPieSlice"/> class.
        /// </summary>
        /// <param name="value">Value of the pie slice.</param>
        /// <param name="name">Name of the pie slice.</param>
        public FlexPieSlice(double value, string name)
        {
            _name = name;
            _value = value;
        }
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name of the pie slice.</value>
        [DefaultValue(null)]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // PropertyChanged is raised only when the name actually changes, so assigning the
                // same string again notifies nobody.
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value of the pie slice.</value>
        [DefaultValue(0.0)]
        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Because NaN != NaN is true, assigning NaN raises PropertyChanged every time,
                // even when the value is already NaN.
                if (_value != value)
                {
                    _value = value;
                    OnPropertyChanged("Value");
                }
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        private void OnPropertyChanged(string propertyName)
        {
            // Raises nothing when no handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }


    /// <summary>
    /// Represents a collection of <see cref="FlexPieSlice"/> within <see cref="FlexPie"/> object.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class FlexPieSliceCollection : ObservableCollection<FlexPieSlice>
    {
        /// <summary>
        /// Items returns this same collection, and Hidden keeps designer serialization from writing
        /// it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ObservableCollection<FlexPieSlice> Items
        {
            get { return this; }
        }
    }
}
