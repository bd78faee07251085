using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace C1.Report
{
    /// <summary>
    /// Represents a collection of <see cref="DataField"/> objects.
    /// </summary>
    public class DataFieldCollection : ReadOnlyCollection<DataField>
    {
        internal readonly Dictionary<string, DataField> fieldsByName;

        internal DataFieldCollection(IList<DataField> list) : base(list)
        {
            // Names are keyed without regard to case. Two fields whose names differ only in case
            // make Add throw, so the collection cannot be built from such a list.
            this.fieldsByName = new Dictionary<string, DataField>(System.StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < list.Count; i++)
                this.fieldsByName.Add(list[i].Name, list[i]);
        }

        /// <summary>
        /// Returns the index of a field by its name in the current collection.
        /// </summary>
        /// <param name="name">The name of the field to search for.</param>
        /// <returns>Index that is referencing a field with the given name in the collection.</returns>
        public int IndexByName(string name)
        {
            // This is a linear scan that uses the script engine's identifier comparison, not the
            // dictionary. It returns -1 instead of throwing when the name is absent.
            for (int i = 0; i < Count; i++)
            {
                if (ScriptEngine.ScriptEngine.CompareIdent(this[i].Name, name) == 0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Gets the <see cref="DataField"/> object with the specified name.
        /// </summary>
        /// <param name="name">A string that represents the name of the field to return from the collection.</param>
        /// <returns>The <see cref="DataField"/> object referenced by the specified name.</returns>
        /// <exception cref="Exception">The field with the specified name was not found.</exception>
        public DataField this[string name]
        {
            get
            {
                DataField v;
                // An unknown name throws rather than returning null. A null name makes TryGetValue
                // throw ArgumentNullException.
                if (!this.fieldsByName.TryGetValue(name, out v))
                {
                    throw new System.Exception(string.Format(Strings.FieldNotFound, name));
                }
                return v;
            }
        }
    }
}
