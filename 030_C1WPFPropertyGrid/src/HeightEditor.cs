/*
 * Specializes the numeric editor for FrameworkElement.Height and shows each selected element's
 * current height as the box's placeholder. Attach hooks SizeChanged on every selected
 * FrameworkElement and files the handlers under the PropertyGroup in _handlers. Detach unhooks and
 * forgets them. Elements whose Height is NaN, that is auto-sized, are shown through the AutoLength
 * format with their ActualHeight.
 */
using C1.WPF.Core;
using C1.WPF.Input;
using C1.WPF.PropertyGrid.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// Handle Height value change from PropertyGrid
    /// </summary>
    public class HeightEditor : NumericEditor
    {
        public override bool Supports(PropertyInfo property)
        {
            return property.Name == "Height"
                && property.DeclaringType == typeof(FrameworkElement);
        }

        public override void Attach(C1NumericBox numeric, PropertyGroup group, Action<C1NumericBox, object> valueChanged)
        {
            // NumericEditor.Attach first calls Detach, which dispatches to the override below.
            // Handlers left from an earlier attach of the same group are therefore removed before
            // _handlers.Add, which would otherwise throw on the duplicate key.
            base.Attach(numeric, group, valueChanged);

            // hook up an event handler for each element; if the element changes size, update the placeholder
            var list = new Dictionary<FrameworkElement, SizeChangedEventHandler>();
            foreach (var a in group.Properties)
            {
                if (a.SelectedObject is FrameworkElement element)
                {
                    // Each handler recomputes the text for the whole group, not only for the
                    // element that resized.
                    var handler = new SizeChangedEventHandler((sender, e) => UpdatePlaceholder(numeric, group));
                    list.Add(element, handler);
                    element.SizeChanged += handler;
                }
            }
            _handlers.Add(group, list);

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
            // Example: two elements, one with Height 100 and one auto-sized with ActualHeight 50,
            // give "100, " followed by the AutoLength text for 50. The invariant list separator is
            // a comma.
            numeric.Placeholder = string.Join(CultureInfo.InvariantCulture.TextInfo.ListSeparator + " ",
                group
                    .Properties
                    .Select(a => a.SelectedObject)
                    .OfType<FrameworkElement>()
                    .Select(v => GetHeightText(v))
                    .ToArray()
                    );
        }

        // dictionary of elements from each set of properties, with their associated size changed events
        private Dictionary<PropertyGroup, Dictionary<FrameworkElement, SizeChangedEventHandler>> _handlers =
            new Dictionary<PropertyGroup, Dictionary<FrameworkElement, SizeChangedEventHandler>>();

        private static string GetHeightText(FrameworkElement v)
        {
            return double.IsNaN(v.Height) ? string.Format(Resources.Resources.AutoLength, v.ActualHeight) : v.Height.ToString();
        }
    }
}
