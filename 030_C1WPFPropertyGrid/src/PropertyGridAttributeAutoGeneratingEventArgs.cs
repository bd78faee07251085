using System.ComponentModel;
using System.Reflection;
using C1.WPF.Grid;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// A <see cref="CancelEventArgs" /> that occurs when the <see cref="PropertyAttribute"/> is being generated when <see cref="C1PropertyGrid.AutoGeneratePropertyAttributes"/> is true.
    /// </summary>
    public class PropertyGridAttributeAutoGeneratingEventArgs : CancelEventArgs
    {
        #region ctor

        /// <summary>
        /// Internal, so only the grid creates these, and it decides whether the generation can be
        /// cancelled. Cancel starts false; a handler sets it to leave the property out.
        /// </summary>
        internal PropertyGridAttributeAutoGeneratingEventArgs(bool cancellable, PropertyAttribute propertyAttribute)
            : base(false)
        {
            PropertyAttribute = propertyAttribute;
        }
        #endregion ctor

        #region object model

        /// <summary>
        /// Gets the <see cref="PropertyAttribute" /> being generated.
        /// </summary>
        public PropertyAttribute PropertyAttribute { get; }

        /// <summary>
        /// Gets the <see cref="System.Reflection.PropertyInfo"/> that is being wrapped by <see cref="PropertyAttribute"/>.
        /// </summary>
        public PropertyInfo Property => PropertyAttribute.PropertyInfo;

        #endregion object model
    }
}
