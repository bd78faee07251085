using System;
using System.Linq;
using System.ComponentModel;
using C1.WPF.Document.Serialization;

namespace C1.WPF.Document
{
    /// <summary>
    /// VisualPrimitive class.
    /// </summary>
    public abstract class VisualPrimitive : INotifyPropertyChanged, IC1Serializable, ICloneableObject
    {
        /// <summary>
        /// PropsTable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class PropsTable<T> : C1PropsTable<T> where T : VisualPrimitive
        {
            /// <summary>Constructs new <see cref="PropsTable&lt;T&gt;"/> instance.</summary>
            public PropsTable()
            {
            }
        }

        /// <summary>
        /// Each subclass supplies its property table, and Serialize and Deserialize work entirely
        /// through it.
        /// </summary>
        internal abstract Serialization.IC1PropsTable GetPropsTable();

        #region Members of ICloneable

        /// <summary>
        /// Creates new instance of <see cref="VisualPrimitive"/> class with the same parameters.
        /// </summary>
        /// <returns>Created <see cref="VisualPrimitive"/>.</returns>
        public abstract VisualPrimitive CreateSame();

        /// <summary>Assigns the value of the <see cref="VisualPrimitive"/>.</summary>
        /// <param name="source">The <see cref="VisualPrimitive"/>  from which to assign value.</param>
        public abstract void AssignFrom(VisualPrimitive source);

        /// <summary>Compare the <see cref="VisualPrimitive"/> with another.</summary>
        /// <param name="v">The <see cref="VisualPrimitive"/> with to compare.</param>
        /// <returns>True if the <see cref="VisualPrimitive"/> equal.</returns>
        public abstract bool Compare(VisualPrimitive v);

        #endregion

        #region Members IC1Serializable

        /// <summary>
        /// Save the <see cref="VisualPrimitive"/> to <see cref="C1WriterBase"/>.
        /// </summary>
        /// <param name="writer">C1WriterBase object for serialization.</param>
        internal virtual void Serialize(C1WriterBase writer)
        {
            GetPropsTable().Serialize(writer, this);
        }

        /// <summary>Load the <see cref="VisualPrimitive"/> from <see cref="C1ReaderBase"/>.</summary>
        /// <param name="reader">C1ReaderBase object for serialization.</param>
        internal virtual void Deserialize(C1ReaderBase reader)
        {
            GetPropsTable().Deserialize(reader, this);
        }

        #endregion

        #region Get HashCode

        /// <summary>Gets hash code.</summary>
        /// <returns>Hash code.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public abstract int GetHashCodeInt();

        #endregion

        /// <summary>Fires when any of the <see cref="VisualPrimitive"/> object's properties change.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Throw the PropertyChanged event.</summary>
        /// <param name="propertyName">Name of the property that has changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>Returns a new <see cref="VisualPrimitive"/> with the same property values as this instance.</summary>
        /// <returns>New <see cref="VisualPrimitive"/> that has the property values of this instance.</returns>
        public VisualPrimitive Clone()
        {
            // Cloning relies on CreateSame returning the exact runtime type; otherwise the
            // AssignFrom override below would skip the copy.
            VisualPrimitive primitive = CreateSame();
            primitive.AssignFrom(this);
            return primitive;
        }

        /// <summary>Compare two <see cref="VisualPrimitive"/> objects for equality.</summary>
        /// <param name="x"> Reference to compare.</param>
        /// <param name="y"> Reference to compare.</param>
        /// <returns>True if the references are equal.</returns>
        public static bool Compare(VisualPrimitive x, VisualPrimitive y)
        {
            // Two nulls count as equal, while a single null never equals a value.
            if (Object.ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;
            return x.Compare(y);
        }

        #region IC1Serializable Members

        void IC1Serializable.Serialize(C1WriterBase writer)
        {
            Serialize(writer);
        }
        void IC1Serializable.Deserialize(C1ReaderBase reader)
        {
            Deserialize(reader);
        }
        /// <summary>
        /// Left empty on purpose, because properties are read through the props table in
        /// Deserialize.
        /// </summary>
        void IC1Serializable.ReadProp(C1ReaderBase reader)
        {
        }
        #endregion

        #region Implements ICloneableObject

        object ICloneableObject.CreateSame()
        {
            return CreateSame();
        }
        void ICloneableObject.AssignFrom(object a)
        {
            // The cast throws InvalidCastException for a non-VisualPrimitive argument, whereas the
            // typed overload ignores a mismatch.
            AssignFrom((VisualPrimitive)a);
        }
        #endregion
    }
}
