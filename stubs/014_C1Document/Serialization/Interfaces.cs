// Stand-in for the contracts of the suite's document serializer (C1.Document.Serialization),
// written from the report engine's objects that implement and call them.
using System;
using System.Collections.Generic;

namespace C1.Document.Serialization
{
    /// <summary>
    /// An object that writes its properties to a writer and reads them back from a reader.
    /// </summary>
    public interface IC1Serializable
    {
        void Serialize(C1WriterBase writer);
        void Deserialize(C1ReaderBase reader);
        /// <summary>
        /// Called for a property that the object's own table does not know.
        /// </summary>
        void ReadProp(C1ReaderBase reader);
    }

    /// <summary>
    /// A collection that the reader fills item by item.
    /// </summary>
    public interface IC1SerializableCollection
    {
        void Add(object item);
    }

    /// <summary>
    /// A table of named properties with a writer and a reader for each.
    /// </summary>
    public interface IC1PropsTable
    {
        void Serialize(C1WriterBase writer, object obj);
        void Deserialize(C1ReaderBase reader, object obj);
    }

    /// <summary>
    /// How the type of a collection item is written.
    /// </summary>
    public enum C1TypeNameEncodingMode
    {
        None,
        All,
        FullNameAndAssemblyName,
        FullName,
    }

    /// <summary>
    /// Creates an object for an element whose type can't be resolved.
    /// </summary>
    public delegate object ReadUnknownObjectDelegate(C1ReaderBase reader, string type);

    /// <summary>
    /// The property table of the objects of type <typeparamref name="T"/>: each property is written
    /// by its writer in the order of registration; on reading, each element found calls the reader
    /// registered under its name, and an unknown one goes to the object's ReadProp.
    /// </summary>
    public class C1PropsTable<T> : IC1PropsTable
    {
        readonly List<KeyValuePair<string, Prop>> _props = new List<KeyValuePair<string, Prop>>();
        readonly Dictionary<string, Prop> _byName = new Dictionary<string, Prop>(StringComparer.Ordinal);

        class Prop
        {
            public WriteDelegate Write;
            public ReadDelegate Read;
        }

        public delegate void WriteDelegate(C1WriterBase writer, T obj);

        public delegate void ReadDelegate(C1ReaderBase reader, T obj);

        public void RegisterProp(string name, WriteDelegate wt, ReadDelegate rt)
        {
            var p = new Prop { Write = wt, Read = rt };
            // a derived table may register a name again: the later registration wins in place
            int i = _props.FindIndex(kv => kv.Key == name);
            if (i >= 0)
                _props[i] = new KeyValuePair<string, Prop>(name, p);
            else
                _props.Add(new KeyValuePair<string, Prop>(name, p));
            _byName[name] = p;
        }

        public void Serialize(C1WriterBase writer, T obj)
        {
            foreach (var kv in _props)
                kv.Value.Write?.Invoke(writer, obj);
        }

        public void Deserialize(C1ReaderBase reader, T obj)
        {
            while (reader.ReadProp())
            {
                if (_byName.TryGetValue(reader.PropName, out Prop p) && p.Read != null)
                    p.Read(reader, obj);
                else if (obj is IC1Serializable s)
                    s.ReadProp(reader);
            }
        }

        void IC1PropsTable.Serialize(C1WriterBase writer, object obj) => Serialize(writer, (T)obj);

        void IC1PropsTable.Deserialize(C1ReaderBase reader, object obj) => Deserialize(reader, (T)obj);
    }
}
