// Stand-in for the chart core's serialization contracts (C1.Chart.Serialization IChartSerializer,
// ChartBaseModel, DataSourceModel, StyleSerializer), written from the diagram's models
// (DiagramModel, NodeModel, EdgeModel) and FlexDiagram: data-contract models of a chart's titles
// and of its data, and styles written as and read from "name:value;..." text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace C1.Chart.Serialization
{
    /// <summary>
    /// A chart that gives a serializable model of itself.
    /// </summary>
    public interface IChartSerializer
    {
        object GetModel(bool format);
        Type GetModelType();
    }

    /// <summary>
    /// The serializable model of what all charts have: the header and the footer.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ChartBaseModel
    {
        public ChartBaseModel()
        {
        }

        public ChartBaseModel(IChartBase chart)
        {
            Header = chart.Header;
            Footer = chart.Footer;
        }

        [DataMember]
        public string Header { get; set; }

        [DataMember]
        public string Footer { get; set; }

        /// <summary>
        /// Sets the chart from the model.
        /// </summary>
        public virtual void Load(IChartBase chart)
        {
            Load(chart, this);
        }

        /// <summary>
        /// Sets a chart's titles from a model (charts whose titles can be set).
        /// </summary>
        protected static void Load(IChartBase chart, ChartBaseModel model)
        {
            var standard = chart as Standard.FlexChartBase;
            if (standard != null)
            {
                standard.Header.Text = model.Header;
                standard.Footer.Text = model.Footer;
            }
        }
    }

    /// <summary>
    /// The serializable copy of a data source: for each item the values of the bindings, and its
    /// children (childItemsPath) the same way.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DataSourceModel
    {
        public DataSourceModel()
        {
        }

        public DataSourceModel(object dataSource, List<string> bindings, string childItemsPath)
        {
            Items = Copy(dataSource, bindings, childItemsPath);
        }

        [DataMember]
        public List<ItemModel> Items { get; set; }

        /// <summary>
        /// The items again, as objects whose properties are the saved values.
        /// </summary>
        public object RestoreDataSource(string childItemsPath)
        {
            return Restore(Items, childItemsPath);
        }

        static List<ItemModel> Copy(object source, List<string> bindings, string childItemsPath)
        {
            var items = BindingUtils.GetCollection(source);
            if (items == null)
                return null;
            var result = new List<ItemModel>();
            foreach (var item in items)
            {
                var model = new ItemModel { Values = new List<ValueModel>() };
                foreach (var binding in bindings)
                    model.Values.Add(new ValueModel { Name = binding, Value = Convert.ToString(DataUtils.GetValue(item, binding), CultureInfo.InvariantCulture) });
                if (!string.IsNullOrEmpty(childItemsPath))
                    model.Children = Copy(DataUtils.GetValue(item, childItemsPath), bindings, childItemsPath);
                result.Add(model);
            }
            return result;
        }

        static List<object> Restore(List<ItemModel> items, string childItemsPath)
        {
            var result = new List<object>();
            if (items == null)
                return result;
            foreach (var model in items)
            {
                IDictionary<string, object> item = new ExpandoObject();
                if (model.Values != null)
                {
                    foreach (var value in model.Values)
                        item[value.Name] = value.Value;
                }
                if (!string.IsNullOrEmpty(childItemsPath) && model.Children != null)
                    item[childItemsPath] = Restore(model.Children, childItemsPath);
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// One item: its values by binding, and its children.
        /// </summary>
        [Serializable]
        [DataContract]
        public class ItemModel
        {
            [DataMember]
            public List<ValueModel> Values { get; set; }

            [DataMember]
            public List<ItemModel> Children { get; set; }
        }

        [Serializable]
        [DataContract]
        public class ValueModel
        {
            [DataMember]
            public string Name { get; set; }

            [DataMember]
            public string Value { get; set; }
        }
    }

    /// <summary>
    /// Writes a chart's model (IChartSerializer) as XML and sets a chart from such XML.
    /// </summary>
    public static class Serializer
    {
        public static string SerializeToXml(IChartSerializer chart, bool format = false, XmlWriterSettings settings = null)
        {
            var model = chart.GetModel(format);
            var serializer = new XmlSerializer(chart.GetModelType());
            var sb = new StringBuilder();
            using (var writer = XmlWriter.Create(sb, settings ?? new XmlWriterSettings { Indent = format, OmitXmlDeclaration = true }))
            {
                serializer.Serialize(writer, model);
            }
            return sb.ToString();
        }

        public static void DeserializeFromXml(IChartSerializer chart, string xml)
        {
            if (string.IsNullOrEmpty(xml))
                return;
            var serializer = new XmlSerializer(chart.GetModelType());
            using (var reader = new StringReader(xml))
            {
                var model = serializer.Deserialize(reader) as ChartBaseModel;
                model?.Load((IChartBase)chart);
            }
        }
    }

    /// <summary>
    /// Writes a style as "fill:#AARRGGBB;stroke:#AARRGGBB;stroke-width:2;stroke-dasharray:2 2;
    /// font-family:Arial;font-size:12" and reads it back; colors are ARGB ints.
    /// </summary>
    public static class StyleSerializer
    {
        /// <summary>
        /// The text of a style; the members equal to those of the base style are left out.
        /// </summary>
        public static string StyleToString(_Style style, IBrushConverter converter, _Style baseStyle)
        {
            if (style == null)
                return null;
            var sb = new StringBuilder();
            if (style.Fill is int fill && !Equals(style.Fill, baseStyle?.Fill))
                Add(sb, "fill", "#" + fill.ToString("X8"));
            if (style.Stroke is int stroke && !Equals(style.Stroke, baseStyle?.Stroke))
                Add(sb, "stroke", "#" + stroke.ToString("X8"));
            if (DataUtils.IsValid(style.StrokeThickness) && (baseStyle == null || style.StrokeThickness != baseStyle.StrokeThickness))
                Add(sb, "stroke-width", style.StrokeThickness.ToString(CultureInfo.InvariantCulture));
            if (style.StrokePattern != null)
                Add(sb, "stroke-dasharray", string.Join(" ", style.StrokePattern.Select(d => d.ToString(CultureInfo.InvariantCulture))));
            if (style.Font is Standard.Font font)
            {
                if (!string.IsNullOrEmpty(font.FontName))
                    Add(sb, "font-family", font.FontName);
                Add(sb, "font-size", font.FontSize.ToString(CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The style of a text written by StyleToString; null for no text.
        /// </summary>
        public static _Style StyleFromString(string text, IBrushConverter converter)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            var style = new _Style();
            foreach (var part in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int colon = part.IndexOf(':');
                if (colon < 0)
                    continue;
                var name = part.Substring(0, colon).Trim();
                var value = part.Substring(colon + 1).Trim();
                int argb;
                double number;
                switch (name)
                {
                    case "fill":
                        if (TryParseColor(value, out argb))
                            style.Fill = argb;
                        break;
                    case "stroke":
                        if (TryParseColor(value, out argb))
                            style.Stroke = argb;
                        break;
                    case "stroke-width":
                        if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                            style.StrokeThickness = number;
                        break;
                    case "stroke-dasharray":
                        style.StrokePattern = value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                            .Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                        break;
                    case "font-family":
                        (style.Font as Standard.Font ?? (Standard.Font)(style.Font = new Standard.Font())).FontName = value;
                        break;
                    case "font-size":
                        (style.Font as Standard.Font ?? (Standard.Font)(style.Font = new Standard.Font())).ParseFontSize(value);
                        break;
                }
            }
            return style;
        }

        static void Add(StringBuilder sb, string name, string value)
        {
            if (sb.Length > 0)
                sb.Append(';');
            sb.Append(name).Append(':').Append(value);
        }

        static bool TryParseColor(string value, out int argb)
        {
            uint u = 0;
            bool ok = value.StartsWith("#") && uint.TryParse(value.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out u);
            argb = ok ? unchecked((int)u) : 0;
            return ok;
        }
    }
}
