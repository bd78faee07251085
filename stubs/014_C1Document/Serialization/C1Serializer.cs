// Stand-in for the suite's document serializer (C1.Document.Serialization: C1Serializer,
// C1ReaderBase, C1WriterBase, C1XmlNodeReader, C1XmlWriter, TypeAliases, C1FormatVersion),
// written from the report engine's property tables and the report definition files (.flxr) that
// the application saves and loads. It does the real work: objects are written as elements whose
// children are their properties; a collection item is an element named after its type alias;
// the type of a polymorphic object is the "type" attribute (an alias or a type name) and a plain
// value (string, number, date ...) carries its type in the "sys" attribute.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace C1.Document.Serialization
{
    /// <summary>
    /// The registered aliases of serializable types: a short element name and a numeric id.
    /// </summary>
    public class TypeAliases
    {
        readonly Dictionary<Type, string> _byType = new Dictionary<Type, string>();
        readonly Dictionary<string, Type> _byAlias = new Dictionary<string, Type>(StringComparer.Ordinal);
        readonly Dictionary<int, Type> _byId = new Dictionary<int, Type>();

        /// <summary>
        /// Registers <paramref name="type"/> under <paramref name="aliases"/>: a comma separated
        /// list whose first name is the one written, the others being read too.
        /// </summary>
        public void RegisterTypeAlias(Type type, string aliases, int id)
        {
            var names = aliases.Split(',');
            _byType[type] = names[0].Trim();
            foreach (var n in names)
                _byAlias[n.Trim()] = type;
            _byId[id] = type;
        }

        public string GetAlias(Type type)
        {
            return _byType.TryGetValue(type, out string a) ? a : null;
        }

        public Type GetType(string alias)
        {
            if (string.IsNullOrEmpty(alias))
                return null;
            if (_byAlias.TryGetValue(alias, out Type t))
                return t;
            return int.TryParse(alias, NumberStyles.Integer, CultureInfo.InvariantCulture, out int id) && _byId.TryGetValue(id, out t) ? t : null;
        }
    }

    /// <summary>
    /// The version of a document format: "major.minor assemblyVersion", e.g. "1.0 1.0.0.0".
    /// </summary>
    public class C1FormatVersion
    {
        public C1FormatVersion(Version formatVersion, Version assemblyVersion)
        {
            FormatVersion = formatVersion;
            AssemblyVersion = assemblyVersion;
        }

        public C1FormatVersion(string formatVersion, string assemblyVersion) : this(Version.Parse(formatVersion), Version.Parse(assemblyVersion))
        {
        }

        public Version FormatVersion { get; }

        public Version AssemblyVersion { get; }

        /// <summary>
        /// Parses a version string; gives null (or throws, when <paramref name="throwException"/>
        /// is set) when it is malformed.
        /// </summary>
        public static C1FormatVersion Parse(string s, bool throwException)
        {
            var parts = (s ?? string.Empty).Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length >= 1 && Version.TryParse(parts[0], out Version fv))
            {
                Version av = null;
                if (parts.Length < 2 || Version.TryParse(parts[1], out av))
                    return new C1FormatVersion(fv, av);
            }
            if (throwException)
                throw new FormatException(s);
            return null;
        }

        public override string ToString()
        {
            return AssemblyVersion == null ? FormatVersion.ToString() : FormatVersion + " " + AssemblyVersion;
        }
    }

    /// <summary>
    /// Serializes and deserializes objects that implement <see cref="IC1Serializable"/>.
    /// </summary>
    public class C1Serializer
    {
        const string TypeAttr = "type";
        const string SysAttr = "sys";
        const string NullAttr = "null";

        /// <summary>
        /// Type aliases used for element names and type attributes.
        /// </summary>
        public TypeAliases Aliases { get; set; } = new TypeAliases();

        /// <summary>
        /// The object that the current serialization or deserialization started with.
        /// </summary>
        public object RootObject { get; set; }

        /// <summary>
        /// The version of the document being read.
        /// </summary>
        public C1FormatVersion FormatVersion { get; set; }

        /// <summary>
        /// The folder that relative file names are resolved against.
        /// </summary>
        public string BasePath { get; set; }

        protected virtual void InitSerialize()
        {
        }

        protected virtual void InitDeserialize()
        {
        }

        protected virtual Assembly LoadAssembly(string assemblyName)
        {
            return Assembly.Load(new AssemblyName(assemblyName));
        }

        protected virtual C1XmlNodeReader CreateReader(XmlNodeWrapperBase node)
        {
            return new C1XmlNodeReader(this, node);
        }

        protected virtual C1WriterBase CreateWriter(XmlWriter writer)
        {
            return new C1XmlWriter(this, writer);
        }

        /// <summary>
        /// Writes <paramref name="obj"/> as the element <paramref name="elementName"/>.
        /// </summary>
        public void Serialize(XmlWriter writer, IC1Serializable obj, string elementName)
        {
            RootObject = obj;
            InitSerialize();
            writer.WriteStartElement(elementName);
            obj.Serialize(CreateWriter(writer));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads the properties of <paramref name="obj"/> from the element <paramref name="node"/>.
        /// </summary>
        public void Deserialize(XmlNodeWrapperBase node, IC1Serializable obj)
        {
            RootObject = obj;
            InitDeserialize();
            var reader = CreateReader(node);
            reader.Enter(node);
            try
            {
                obj.Deserialize(reader);
            }
            finally
            {
                reader.Leave();
            }
        }

        #region types

        static readonly Dictionary<string, Type> s_sysTypes = new Dictionary<string, Type>(StringComparer.Ordinal)
        {
            { "string", typeof(string) },
            { "bool", typeof(bool) },
            { "char", typeof(char) },
            { "byte", typeof(byte) },
            { "sbyte", typeof(sbyte) },
            { "short", typeof(short) },
            { "ushort", typeof(ushort) },
            { "int", typeof(int) },
            { "uint", typeof(uint) },
            { "long", typeof(long) },
            { "ulong", typeof(ulong) },
            { "float", typeof(float) },
            { "double", typeof(double) },
            { "decimal", typeof(decimal) },
            { "datetime", typeof(DateTime) },
            { "timespan", typeof(TimeSpan) },
            { "guid", typeof(Guid) },
        };

        internal static string GetSysTypeName(Type type)
        {
            foreach (var kv in s_sysTypes)
            {
                if (kv.Value == type)
                    return kv.Key;
            }
            return null;
        }

        internal static Type GetSysType(string name)
        {
            return s_sysTypes.TryGetValue(name, out Type t) ? t : null;
        }

        internal static string ToText(object value)
        {
            switch (value)
            {
                case null:
                    return string.Empty;
                case string s:
                    return s;
                case bool b:
                    return XmlConvert.ToString(b);
                case DateTime d:
                    return XmlConvert.ToString(d, XmlDateTimeSerializationMode.RoundtripKind);
                case TimeSpan ts:
                    return XmlConvert.ToString(ts);
                case double d:
                    return d.ToString("R", CultureInfo.InvariantCulture);
                case float f:
                    return f.ToString("R", CultureInfo.InvariantCulture);
                case Enum e:
                    return e.ToString();
                case IFormattable f:
                    return f.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return value.ToString();
            }
        }

        internal static object FromText(string text, Type type)
        {
            if (type == typeof(string))
                return text;
            if (type == typeof(bool))
                return XmlConvert.ToBoolean(text.Trim().ToLowerInvariant());
            if (type == typeof(DateTime))
                return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
            if (type == typeof(TimeSpan))
                return XmlConvert.ToTimeSpan(text);
            if (type == typeof(Guid))
                return Guid.Parse(text);
            if (type == typeof(char))
                return string.IsNullOrEmpty(text) ? '\0' : text[0];
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The name written for <paramref name="type"/>: its alias, or its full and assembly name.
        /// </summary>
        internal string GetTypeName(Type type)
        {
            return Aliases?.GetAlias(type) ?? type.FullName + ", " + type.Assembly.GetName().Name;
        }

        /// <summary>
        /// Resolves a written type name: an alias, a type name with an assembly name, or a type
        /// name of a loaded assembly. Null when it can't be resolved.
        /// </summary>
        internal Type ResolveType(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            var t = Aliases?.GetType(name);
            if (t != null)
                return t;
            int comma = name.IndexOf(',');
            if (comma > 0)
            {
                string typeName = name.Substring(0, comma).Trim();
                string asmName = name.Substring(comma + 1).Trim();
                int comma2 = asmName.IndexOf(',');
                if (comma2 > 0)
                    asmName = asmName.Substring(0, comma2).Trim();
                try
                {
                    t = LoadAssembly(asmName)?.GetType(typeName, false);
                }
                catch (IOException)
                {
                    t = null;
                }
                if (t != null)
                    return t;
                name = typeName;
            }
            t = Type.GetType(name, false);
            if (t != null)
                return t;
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                t = a.GetType(name, false);
                if (t != null)
                    return t;
            }
            return null;
        }

        internal static object CreateInstance(Type type)
        {
            return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, null, CultureInfo.InvariantCulture);
        }

        internal static string TypeAttribute => TypeAttr;
        internal static string SysAttribute => SysAttr;
        internal static string NullAttribute => NullAttr;

        #endregion
    }
}
