using System;
using System.Text;

using System.Reflection;


namespace C1.WPF.Core
{
    /// <summary>
    /// resource manager
    /// </summary>
    /// <typeparam name="R"></typeparam>
    public class ResourceBase<R> where R : ResourceBase<R>, new()
    {
        /// <summary>
        /// property ResourceManager
        /// </summary>
        public static S ResourceManager { get; }
        /// <summary>
        /// class construction
        /// </summary>
        public ResourceBase()
        {

        }
        /// <summary>
        /// structure 
        /// </summary>
        public struct S
        {
            /// <summary>
            /// get value of string
            /// </summary>
            /// <param name="name"></param>
            /// <param name="culture"></param>
            /// <returns></returns>
            public string GetString(string name, System.Globalization.CultureInfo culture)
            {
                Assembly assembly = typeof(R).Assembly;

                // The dictionary name is R's type name with underscores turned into dots, e.g.
                // "Strings_Toolbar" becomes "Strings.Toolbar". A missing key yields an empty
                // string.
                return C1.WPF.Core.C1Localizer.GetString(typeof(R).Name.Replace("_", "."), name, string.Empty, culture, assembly);
            }
        }
    }
}
