using System;
using System.ComponentModel;

namespace C1.Report
{
    /// <summary>
    /// Output field information.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class FieldInfo
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">
        /// Field name.
        /// </param>
        /// <param name="dataType">
        /// Data type.
        /// </param>
        public FieldInfo(string name, Type dataType)
        {
            // The name is passed through StringParser.Bracket, so Name may differ from the string
            // passed in.
            _name = StringParser.Bracket(name);
            _dataType = dataType;
            // -1 means no maximum length was given; the other constructor stores maxLength as
            // passed, with no range check.
            _maxLength = -1;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">
        /// Field name.
        /// </param>
        /// <param name="dataType">
        /// Data type.
        /// </param>
        /// <param name="maxLength">
        /// Max length.
        /// </param>
        public FieldInfo(string name, Type dataType, int maxLength)
        {
            _name = StringParser.Bracket(name);
            _dataType = dataType;
            _maxLength = maxLength;
        }

        string _name;
        Type _dataType;
        int _maxLength;

        /// <summary>
        /// Field name.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Name
        {
            get
            {
                return _name;
            }
        }
        /// <summary>
        /// Field data type.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Type DataType
        {
            get
            {
                return _dataType;
            }
        }
        /// <summary>
        /// Max length.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int MaxLength
        {
            get
            {
                return _maxLength;
            }
        }
    }
}
