/*
 * Extends the numeric editor for FrameworkElement.Width with a placeholder that lists every
 * selected element's width. Attach subscribes to SizeChanged on each selected FrameworkElement and
 * keeps the handlers per PropertyGroup in _handlers, which Detach uses to unsubscribe. An element
 * with NaN Width, meaning auto, is listed with its ActualWidth through the AutoLength format.
 */
using C1.WPF.Input;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// Handle Width value change from PropertyGrid
    /// </summary>
    public class WidthEditor : NumericEditor
    {
        public override bool Supports(PropertyInfo property)
        {
            // Matches only Width as declared on FrameworkElement, not a same-named property
            // declared by another type.
            return property.Name == "Width"
                && property.DeclaringType == typeof(FrameworkElement);
        }

        public override void Attach(C1NumericBox numeric, PropertyGroup group, Action<C1NumericBox, object> valueChanged)
        {
            // base.Attach calls Detach virtually, which reaches the override below and clears this
            // group's old handlers. That has to happen before _handlers.Add, which throws on a
            // duplicate key.
            base.Attach(numeric, group, valueChanged);

            // hook up an event handler for each element; if the element changes size, update the placeholder
            var list = new Dictionary<FrameworkElement, SizeChangedEventHandler>();
            foreach (var a in group.Properties)
            {
                if (a.SelectedObject is FrameworkElement element)
                {
                    var handler = new SizeChangedEventHandler((sender, e) => UpdatePlaceholder(numeric, group));
                    list.Add(element, handler);
                    element.SizeChanged += handler;
                }
            }
            _handlers.Add(group, list);

            // Fills the placeholder now; later updates come only from SizeChanged.
            UpdatePlaceholder(numeric, group);
        }

        public override void Detach(C1NumericBox numeric, PropertyGroup group)
        {
            // unhook the element size changed event handlers and remove them from the dictionary
            if (_handlers.TryGetValue(group, out var handlers))
            {
                foreach (var kv in handlers)
                {
                    kv.Key.SizeChanged -= kv.Value;
                }
                handlers.Clear();
                _handlers.Remove(group);
            }

            base.Detach(numeric, group);
        }

        private static void UpdatePlaceholder(C1NumericBox numeric, PropertyGroup group)
        {
            // Example: widths 200 and auto with ActualWidth 80 join as "200, " plus the AutoLength
            // text for 80.
            numeric.Placeholder = string.Join(CultureInfo.InvariantCulture.TextInfo.ListSeparator + " ",
                group
                    .Properties
                    .Select(a => a.SelectedObject)
                    .OfType<FrameworkElement>()
                    .Select(v => GetWidthText(v))
                    .ToArray()
                    );
        }

        // dictionary of elements from each set of properties, with their associated size changed events
        private Dictionary<PropertyGroup, Dictionary<FrameworkElement, SizeChangedEventHandler>> _handlers =
            new Dictionary<PropertyGroup, Dictionary<FrameworkElement, SizeChangedEventHandler>>();

        private static string GetWidthText(FrameworkElement v)
        {
            // An explicit Width is formatted with the current culture's number format.
            return double.IsNaN(v.Width) ? string.Format(Resources.Resources.AutoLength, v.ActualWidth) : v.Width.ToString();
        }
    }
}
