/*
 * Treats two reflected properties as equal when their names match, ignoring declaring type and
 * property type.
 */
using System.Collections;
using System.Collections.Generic;

namespace C1.WPF.PropertyGrid
{
    internal class PropertyComparer : IEqualityComparer<System.Reflection.PropertyInfo>
    {
        public bool Equals(System.Reflection.PropertyInfo x, System.Reflection.PropertyInfo y)
        {
            return x.Name == y.Name;
        }

        public int GetHashCode(System.Reflection.PropertyInfo prop)
        {
            // Hashing only the name keeps equal properties' hashes identical, as Equals requires.
            return prop.Name.GetHashCode();
        }
    }
}
