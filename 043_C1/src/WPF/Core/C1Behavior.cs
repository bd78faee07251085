using Microsoft.Xaml.Behaviors;
using System;
using System.Linq;
using System.Windows;

namespace C1.WPF.Core
{
    /// <summary>
    /// Base class for defining a C1 behavior.
    /// </summary>
    /// <typeparam name="T">Type of the <see cref="FrameworkElement"/> in the <see cref="AssociatedObject"/> property.</typeparam>
    public abstract class C1Behavior<T> : Behavior<T> where T : FrameworkElement
    {
        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        /// <remarks> Override this to hook up functionality to the AssociatedObject. 
        /// </remarks>
        protected override void OnAttached()
        {
            // AssociatedObject is already set here. Derived classes override OnAttachedTo instead
            // of this method.
            OnAttachedTo(AssociatedObject);
        }


        /// <summary>
        /// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// </summary>
        /// <remarks> Override this to unhook functionality from the AssociatedObject. 
        /// </remarks>
        protected override void OnDetaching()
        {
            // AssociatedObject is still set during detaching, so handlers can be unhooked from it
            // in OnDetachingFrom.
            OnDetachingFrom(AssociatedObject);
        }


        /// <summary>
        /// Called after the behavior is attached to the view.
        /// </summary>
        /// <param name="view">The associated view.</param>
        protected virtual void OnAttachedTo(T view) { }

        /// <summary>
        /// Called when the behavior is being detached from the view.
        /// </summary>
        /// <param name="view">The associated view.</param>
        protected virtual void OnDetachingFrom(T view) { }
    }
}
