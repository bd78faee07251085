using System;

namespace C1.Report
{
    /// <summary>An exception that can be thrown while accessing data.</summary>
    public class DataAccessException : Exception
    {
        /// <summary>
        /// Initializes a new <see cref="DataAccessException"/> instance.
        /// </summary>
        public DataAccessException()
        {
        }

        /// <summary>
        /// Initializes a new <see cref="DataAccessException"/> instance.
        /// </summary>
        /// <param name="msg">The error message that explains the reason for the exception.</param>
        public DataAccessException(string msg)
            : base(msg)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="DataAccessException"/> instance.
        /// </summary>
        /// <param name="msg">The error message that explains the reason for the exception</param>
        /// <param name="x">The exception that is the cause of this exception.</param>
        public DataAccessException(string msg, Exception x)
            : base(msg, x)
        {
        }
    }

    /// <summary>Represents a data field model that can be consumed by <see cref="ScriptEngine.ScriptEngine"/>.</summary>
    public abstract class DataField : IValueProvider
    {
        /// <summary>
        /// The script engine reads the field through IValueProvider. Implementing it explicitly
        /// keeps GetValue off the public surface while it still returns the same Value that
        /// subclasses supply. Because the value is read fresh on each call, nothing is cached here,
        /// and a subclass that changes Value is seen at once.
        /// </summary>
        object IValueProvider.GetValue()
        {
            return Value;
        }

        /// <summary>
        /// Gets the name of the data field.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Gets a boolean value indicating whether the data field is calculated.
        /// </summary>
        public abstract bool Calculated { get; }

        /// <summary>
        /// Gets the runtime type of the data field's underlying value.
        /// </summary>
        public abstract Type Type { get; }

        /// <summary>
        /// Gets the underlying value of the data field.
        /// This value may be either primitive or complex (available as a child object).
        /// </summary>
        public abstract object Value { get; }
    }
}
