// Stand-in for the reader and writer of the suite's document serializer
// (C1.Document.Serialization.C1ReaderBase/C1WriterBase and their XML implementations
// C1XmlNodeReader/C1XmlWriter), with the methods that the report engine's property tables call.
// See C1Serializer.cs for the format.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;

namespace C1.Document.Serialization
{
    /// <summary>
    /// Reads the properties of an object: <see cref="ReadProp()"/> moves to the next property
    /// element and the Read* methods read its value.
    /// </summary>
    public abstract class C1ReaderBase
    {
        protected C1ReaderBase(C1Serializer serializer)
        {
            Serializer = serializer;
        }

        public C1Serializer Serializer { get; }

        /// <summary>
        /// The name of the current property.
        /// </summary>
        public abstract string PropName { get; }

        /// <summary>
        /// The element of the current property.
        /// </summary>
        public abstract XmlNodeWrapperBase CurrentXmlElement { get; }

        /// <summary>
        /// Moves to the next property of the current object; false when there is none left.
        /// </summary>
        public abstract bool ReadProp();

        /// <summary>
        /// Makes <paramref name="element"/> the current object, whose properties are read next.
        /// </summary>
        internal abstract void Enter(XmlNodeWrapperBase element);

        /// <summary>
        /// Returns to the object that was current before the last <see cref="Enter"/>.
        /// </summary>
        internal abstract void Leave();

        public virtual string ReadString()
        {
            return CurrentXmlElement.GetInnerText();
        }

        /// <summary>
        /// The XML markup inside the current element.
        /// </summary>
        public virtual string ReadXmlString()
        {
            return (CurrentXmlElement as XmlNodeWrapper)?.Node.InnerXml ?? ReadString();
        }

        public double ReadDouble() => double.Parse(ReadString(), NumberStyles.Float, CultureInfo.InvariantCulture);

        public float ReadFloat() => float.Parse(ReadString(), NumberStyles.Float, CultureInfo.InvariantCulture);

        public int ReadInt() => int.Parse(ReadString(), NumberStyles.Integer, CultureInfo.InvariantCulture);

        public byte ReadByte() => byte.Parse(ReadString(), NumberStyles.Integer, CultureInfo.InvariantCulture);

        public byte[] ReadBytes() => Convert.FromBase64String(ReadString());

        public bool ReadBool() => (bool)C1Serializer.FromText(ReadString(), typeof(bool));

        public bool? ReadNullableBool()
        {
            var s = ReadString();
            return string.IsNullOrEmpty(s) ? (bool?)null : (bool)C1Serializer.FromText(s, typeof(bool));
        }

        public char ReadChar()
        {
            var s = ReadString();
            return string.IsNullOrEmpty(s) ? '\0' : s[0];
        }

        public T ReadEnum<T>() where T : struct, Enum => (T)Enum.Parse(typeof(T), ReadString(), true);

        public T? ReadNullableEnum<T>() where T : struct, Enum
        {
            var s = ReadString();
            return string.IsNullOrEmpty(s) ? (T?)null : (T)Enum.Parse(typeof(T), s, true);
        }

        /// <summary>
        /// Sets or clears <paramref name="flag"/> in <paramref name="flags"/> as the stored bool says.
        /// </summary>
        public void ReadFlag(ref int flags, int flag)
        {
            if (ReadBool())
                flags |= flag;
            else
                flags &= ~flag;
        }

        /// <summary>
        /// Reads a colour written as AARRGGBB (or RRGGBB) hex digits, or as a colour name.
        /// </summary>
        public Color ReadColor() => ParseColor(ReadString());

        public Color? ReadNullableColor()
        {
            var s = ReadString();
            return string.IsNullOrEmpty(s) ? (Color?)null : ParseColor(s);
        }

        internal static Color ParseColor(string s)
        {
            s = s.Trim();
            if (s.StartsWith("#", StringComparison.Ordinal))
                s = s.Substring(1);
            if ((s.Length == 8 || s.Length == 6) && uint.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint argb))
                return Color.FromArgb(unchecked((int)(s.Length == 6 ? argb | 0xFF000000 : argb)));
            return Color.FromName(s);
        }

        public CultureInfo ReadCultureInfo()
        {
            var s = ReadString();
            return s == null ? null : CultureInfo.GetCultureInfo(s);
        }

        public Type ReadType() => Serializer.ResolveType(ReadString());

        public C1.Interop.Thickness ReadThickness()
        {
            var p = ReadString().Split(',');
            double v(int i) => double.Parse(p[Math.Min(i, p.Length - 1)], NumberStyles.Float, CultureInfo.InvariantCulture);
            return new C1.Interop.Thickness(v(0), v(1), v(2), v(3));
        }

        /// <summary>
        /// Reads an image stored as base64 text.
        /// </summary>
        [CLSCompliant(false)]
        public virtual GrapeCity.Documents.Drawing.IImage ReadImage()
        {
            return GrapeCity.Documents.Drawing.Image.FromBytes(Convert.FromBase64String(ReadString()));
        }

        public C1Brush ReadBrush() => ReadObject() as C1Brush;

        /// <summary>
        /// Reads a brush into <paramref name="brush"/>, moving <paramref name="changed"/> from the
        /// old brush to the new one.
        /// </summary>
        public void ReadBrush(ref C1Brush brush, System.ComponentModel.PropertyChangedEventHandler changed)
        {
            if (brush != null && changed != null)
                brush.PropertyChanged -= changed;
            brush = ReadBrush();
            if (brush != null && changed != null)
                brush.PropertyChanged += changed;
        }

        /// <summary>
        /// Reads the object of the current property. A "null" element gives null; a plain value
        /// ("sys" attribute) gives that value; a "type" attribute names the object's type, and a
        /// new object is made when <paramref name="obj"/> is null or of another type; otherwise
        /// <paramref name="obj"/>, or a new <paramref name="defaultType"/>, is filled in.
        /// </summary>
        public object ReadObject(object obj = null, Type defaultType = null)
        {
            var e = CurrentXmlElement;
            if (e.GetAttribute(C1Serializer.NullAttribute) is string n && n != "0" && !n.Equals("false", StringComparison.OrdinalIgnoreCase))
                return null;
            var sys = e.GetAttribute(C1Serializer.SysAttribute);
            if (sys != null)
            {
                var st = C1Serializer.GetSysType(sys) ?? Serializer.ResolveType(sys) ?? typeof(string);
                return C1Serializer.FromText(e.GetInnerText(), st);
            }
            var typeName = e.GetAttribute(C1Serializer.TypeAttribute);
            if (typeName != null)
            {
                var t = Serializer.ResolveType(typeName);
                if (t == null)
                    return obj;
                if (obj == null || obj.GetType() != t)
                    obj = C1Serializer.CreateInstance(t);
            }
            else if (obj == null && defaultType != null)
            {
                obj = C1Serializer.CreateInstance(defaultType);
            }
            if (obj is IC1Serializable s)
                ReadInto(e, s);
            else if (obj == null && e.GetChildNodes().Count == 0)
                return e.GetInnerText();
            return obj;
        }

        void ReadInto(XmlNodeWrapperBase e, IC1Serializable s)
        {
            Enter(e);
            try
            {
                s.Deserialize(this);
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// Reads the items of the current property into <paramref name="collection"/> (a new
        /// <paramref name="collectionType"/> when it is null). An item whose type can't be
        /// resolved goes to <paramref name="readUnknown"/>, or is skipped.
        /// </summary>
        public object ReadCollection(object collection, Type collectionType = null, ReadUnknownObjectDelegate readUnknown = null)
        {
            if (collection == null && collectionType != null)
                collection = C1Serializer.CreateInstance(collectionType);
            Type itemType = null;
            if (collectionType != null && collectionType.IsGenericType)
                itemType = collectionType.GetGenericArguments()[0];
            var e = CurrentXmlElement;
            Enter(e);
            try
            {
                while (ReadProp())
                {
                    var item = ReadItem(itemType, readUnknown);
                    if (item == null)
                        continue;
                    if (collection is IC1SerializableCollection sc)
                        sc.Add(item);
                    else if (collection is IList l)
                        l.Add(item);
                }
            }
            finally
            {
                Leave();
            }
            return collection;
        }

        object ReadItem(Type itemType, ReadUnknownObjectDelegate readUnknown)
        {
            var e = CurrentXmlElement;
            if (e.GetAttribute(C1Serializer.SysAttribute) != null || e.GetAttribute(C1Serializer.NullAttribute) != null)
                return ReadObject();
            var typeName = e.GetAttribute(C1Serializer.TypeAttribute) ?? e.Name;
            var t = Serializer.ResolveType(typeName);
            if (t == null && itemType != null && (itemType.IsPrimitive || itemType == typeof(string)))
                return C1Serializer.FromText(e.GetInnerText(), itemType);
            if (t == null)
            {
                if (readUnknown == null)
                    return null;
                Enter(e);
                try
                {
                    return readUnknown(this, typeName);
                }
                finally
                {
                    Leave();
                }
            }
            var obj = C1Serializer.CreateInstance(t);
            if (obj is IC1Serializable s)
                ReadInto(e, s);
            return obj;
        }
    }

    /// <summary>
    /// Reads objects from the elements of an XML document.
    /// </summary>
    public class C1XmlNodeReader : C1ReaderBase
    {
        class Frame
        {
            public IList<XmlNodeWrapperBase> Children;
            public int Index = -1;
        }

        readonly Stack<Frame> _frames = new Stack<Frame>();
        XmlNodeWrapperBase _root;

        public C1XmlNodeReader(C1Serializer serializer, XmlNodeWrapperBase xmlNode) : base(serializer)
        {
            _root = xmlNode;
        }

        public override string PropName => CurrentXmlElement?.Name;

        public override XmlNodeWrapperBase CurrentXmlElement
        {
            get
            {
                if (_frames.Count == 0)
                    return _root;
                var f = _frames.Peek();
                return f.Index >= 0 && f.Index < f.Children.Count ? f.Children[f.Index] : null;
            }
        }

        public override bool ReadProp()
        {
            if (_frames.Count == 0)
                return false;
            var f = _frames.Peek();
            if (f.Index + 1 >= f.Children.Count)
            {
                f.Index = f.Children.Count;
                return false;
            }
            f.Index++;
            return true;
        }

        internal override void Enter(XmlNodeWrapperBase element)
        {
            _frames.Push(new Frame { Children = element.GetChildNodes() });
        }

        internal override void Leave()
        {
            _frames.Pop();
        }
    }

    /// <summary>
    /// Writes the properties of an object as child elements.
    /// </summary>
    public abstract class C1WriterBase
    {
        protected C1WriterBase(C1Serializer serializer)
        {
            Serializer = serializer;
        }

        public C1Serializer Serializer { get; }

        /// <summary>
        /// The XML writer that the elements go to.
        /// </summary>
        public abstract XmlWriter XmlWriter { get; }

        public void WriteString(string name, string value)
        {
            if (value == null)
                return;
            XmlWriter.WriteElementString(name, value);
        }

        public void WriteString(string name, string value, string defaultValue)
        {
            if (value != defaultValue)
                WriteString(name, value);
        }

        public void WriteIfNotNullOrEmpty(string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
                XmlWriter.WriteElementString(name, value);
        }

        public void WriteDouble(string name, double value) => XmlWriter.WriteElementString(name, C1Serializer.ToText(value));

        public void WriteDouble(string name, double value, double defaultValue)
        {
            if (value != defaultValue)
                WriteDouble(name, value);
        }

        public void WriteFloat(string name, float value) => XmlWriter.WriteElementString(name, C1Serializer.ToText(value));

        public void WriteFloat(string name, float value, float defaultValue)
        {
            if (value != defaultValue)
                WriteFloat(name, value);
        }

        public void WriteInt(string name, int value) => XmlWriter.WriteElementString(name, C1Serializer.ToText(value));

        public void WriteInt(string name, int value, int defaultValue)
        {
            if (value != defaultValue)
                WriteInt(name, value);
        }

        public void WriteByte(string name, byte value, byte defaultValue)
        {
            if (value != defaultValue)
                XmlWriter.WriteElementString(name, C1Serializer.ToText(value));
        }

        public void WriteBytes(string name, byte[] value)
        {
            if (value != null)
                XmlWriter.WriteElementString(name, Convert.ToBase64String(value));
        }

        public void WriteBool(string name, bool value) => XmlWriter.WriteElementString(name, C1Serializer.ToText(value));

        public void WriteBool(string name, bool value, bool defaultValue)
        {
            if (value != defaultValue)
                WriteBool(name, value);
        }

        public void WriteNullableBool(string name, bool? value)
        {
            if (value.HasValue)
                WriteBool(name, value.Value);
        }

        public void WriteChar(string name, char value) => XmlWriter.WriteElementString(name, value.ToString());

        public void WriteChar(string name, char value, char defaultValue)
        {
            if (value != defaultValue)
                WriteChar(name, value);
        }

        public void WriteEnum<T>(string name, T value) where T : struct, Enum => XmlWriter.WriteElementString(name, value.ToString());

        public void WriteEnum<T>(string name, T value, T defaultValue) where T : struct, Enum
        {
            if (!EqualityComparer<T>.Default.Equals(value, defaultValue))
                WriteEnum(name, value);
        }

        public void WriteNullableEnum<T>(string name, T? value) where T : struct, Enum
        {
            if (value.HasValue)
                WriteEnum(name, value.Value);
        }

        /// <summary>
        /// Sets the bool of <paramref name="flag"/> in <paramref name="flags"/>.
        /// </summary>
        public void WriteFlag(string name, int flags, int flag, bool defaultValue)
        {
            WriteBool(name, (flags & flag) != 0, defaultValue);
        }

        internal static string ColorText(Color c) => c.ToArgb().ToString("X8", CultureInfo.InvariantCulture);

        public void WriteColor(string name, Color value) => XmlWriter.WriteElementString(name, ColorText(value));

        public void WriteColor(string name, Color value, Color defaultValue)
        {
            if (value.ToArgb() != defaultValue.ToArgb())
                WriteColor(name, value);
        }

        public void WriteNullableColor(string name, Color? value)
        {
            if (value.HasValue)
                WriteColor(name, value.Value);
        }

        public void WriteCultureInfo(string name, CultureInfo value, CultureInfo defaultValue = null)
        {
            if (value != null && !Equals(value, defaultValue))
                XmlWriter.WriteElementString(name, value.Name);
        }

        public void WriteType(string name, Type value)
        {
            if (value != null)
                XmlWriter.WriteElementString(name, Serializer.GetTypeName(value));
        }

        public void WriteThickness(string name, C1.Interop.Thickness value, C1.Interop.Thickness defaultValue)
        {
            if (value != defaultValue)
                XmlWriter.WriteElementString(name, string.Join(",", C1Serializer.ToText(value.Left), C1Serializer.ToText(value.Top), C1Serializer.ToText(value.Right), C1Serializer.ToText(value.Bottom)));
        }

        [CLSCompliant(false)]
        public void WriteImage(string name, GrapeCity.Documents.Drawing.IImage image)
        {
            var bytes = (image as GrapeCity.Documents.Drawing.Image)?.Bytes;
            if (bytes != null)
                XmlWriter.WriteElementString(name, Convert.ToBase64String(bytes));
        }

        /// <summary>
        /// Writes a brush with its type, unless it is a solid brush of <paramref name="defaultColor"/>.
        /// </summary>
        public void WriteBrush(string name, C1Brush brush, Color defaultColor)
        {
            if (brush == null || brush is C1SolidBrush sb && sb.Color.ToArgb() == defaultColor.ToArgb())
                return;
            WriteObject(name, brush, false, true);
        }

        /// <summary>
        /// Writes <paramref name="value"/> as the element <paramref name="name"/>: a plain value
        /// with its "sys" type; an object through its Serialize, with its "type" when
        /// <paramref name="writeType"/> is set; null as an element marked "null" when
        /// <paramref name="autoCreate"/> is not set (a reader then clears the property).
        /// </summary>
        public void WriteObject(string name, object value, bool autoCreate = true, bool writeType = false, bool writeAsValue = false)
        {
            var w = XmlWriter;
            if (value == null)
            {
                if (!autoCreate)
                {
                    w.WriteStartElement(name);
                    w.WriteAttributeString(C1Serializer.NullAttribute, "true");
                    w.WriteEndElement();
                }
                return;
            }
            w.WriteStartElement(name);
            WriteObjectContent(value, writeType);
            w.WriteEndElement();
        }

        /// <summary>
        /// As above; the type is written unless <paramref name="typeNameMode"/> is None.
        /// </summary>
        public void WriteObject(string name, object value, bool autoCreate, C1TypeNameEncodingMode typeNameMode, bool writeAsValue) =>
            WriteObject(name, value, autoCreate, typeNameMode != C1TypeNameEncodingMode.None, writeAsValue);

        void WriteObjectContent(object value, bool writeType)
        {
            var w = XmlWriter;
            if (value is IC1Serializable s)
            {
                if (writeType)
                    w.WriteAttributeString(C1Serializer.TypeAttribute, Serializer.GetTypeName(value.GetType()));
                s.Serialize(this);
                return;
            }
            var sys = C1Serializer.GetSysTypeName(value.GetType());
            w.WriteAttributeString(C1Serializer.SysAttribute, sys ?? Serializer.GetTypeName(value.GetType()));
            w.WriteString(C1Serializer.ToText(value));
        }

        /// <summary>
        /// Writes the items of <paramref name="collection"/> under the element <paramref name="name"/>,
        /// each as an element named after its type.
        /// </summary>
        public void WriteCollection(string name, IEnumerable collection, params object[] options)
        {
            if (collection == null)
                return;
            var w = XmlWriter;
            w.WriteStartElement(name);
            foreach (var item in collection)
            {
                if (item == null)
                    continue;
                var t = item.GetType();
                if (item is IC1Serializable s)
                {
                    var alias = Serializer.Aliases?.GetAlias(t);
                    if (alias != null)
                    {
                        w.WriteStartElement(alias);
                    }
                    else
                    {
                        w.WriteStartElement("Object");
                        w.WriteAttributeString(C1Serializer.TypeAttribute, Serializer.GetTypeName(t));
                    }
                    s.Serialize(this);
                    w.WriteEndElement();
                }
                else
                {
                    w.WriteStartElement("Item");
                    WriteObjectContent(item, false);
                    w.WriteEndElement();
                }
            }
            w.WriteEndElement();
        }

        public void WriteStartElement(string name) => XmlWriter.WriteStartElement(name);

        public void WriteEndElement() => XmlWriter.WriteEndElement();

        public void WriteElementString(string name, string value) => XmlWriter.WriteElementString(name, value);
    }

    /// <summary>
    /// Writes objects to an <see cref="System.Xml.XmlWriter"/>.
    /// </summary>
    public class C1XmlWriter : C1WriterBase
    {
        readonly XmlWriter _writer;

        public C1XmlWriter(C1Serializer serializer, XmlWriter writer) : base(serializer)
        {
            _writer = writer;
        }

        public override XmlWriter XmlWriter => _writer;
    }
}
