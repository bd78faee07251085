using System;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// Describes how a method should be displayed in the <see cref="C1PropertyGrid"/>.
    /// </summary>
    public class MethodAttribute : MemberAttribute
    {
        /// <summary>
        /// Gets or sets types of the parameters of the method.
        /// </summary>
        public Type[] Parameters { get; set; }

        /// <summary>
        /// Gets or sets the parameter values passed in the method for the invocation.
        /// </summary>
        public object[] ParameterValues { get; set; }

        /// <summary>
        /// Gets corresponding <see cref="MethodInfo"/> used to invoke the method.
        /// </summary>
        public MethodInfo MethodInfo
        {
            get
            {
                if (SelectedObject != null)
                {
                    // Looks the method up by name and exact parameter types, so overloads resolve
                    // to the one described.
                    return C1PropertyGrid.GetObjectType(SelectedObject).GetMethod(MemberName, Parameters);
                }
                return null;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MethodAttribute"/> class.
        /// </summary>
        public MethodAttribute()
        {
            Parameters = Array.Empty<Type>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MethodAttribute"/> class using the specific <see cref="MethodAttribute"/> instance.
        /// </summary>
        /// <param name="methodAttribute">The specific <see cref="MethodAttribute"/> object.</param>
        public MethodAttribute(MethodAttribute methodAttribute) : base(methodAttribute)
        {
            // The arrays are shared with the source, not copied; the base member data and the
            // selected object are copied.
            SelectedObject = methodAttribute.SelectedObject;
            Parameters = methodAttribute.Parameters;
            ParameterValues = methodAttribute.ParameterValues;
        }

        internal MethodAttribute(object SelectedObject, MethodInfo info) : this()
        {
            if (info != null)
            {
                DisplayName = MemberName = info.Name;
                Browsable = true;
                Parameters = info.GetParameters().Select(pi => pi.ParameterType).ToArray();
                // One slot per parameter, all starting as null until values are supplied.
                ParameterValues = new object[Parameters.Length];
                this.SelectedObject = SelectedObject;
            }
        }
    }
}
