/*
 * Reports the culture of a FrameworkElement's Language to a callback, both immediately and
 * whenever it may have changed. A one-way binding copies the element's Language into a private
 * dependency property, whose change handler calls the callback. The callback also runs on
 * construction and on every Loaded event. GetCulture turns the Language into a specific culture,
 * starting from the current culture.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;
using C1.WPF.Core;
using C1.WPF.Localization;

namespace C1.WPF.Input
{
    internal class LanguageChangeNotifier : DependencyObject
    {
        private readonly FrameworkElement _element;
        private readonly Action<CultureInfo> _changeCallBack;
        private readonly Binding _langBind;

        public LanguageChangeNotifier(FrameworkElement element, Action<CultureInfo> changeCallBack)
        {
            this._element = element;
            this._changeCallBack = changeCallBack;

            _langBind = new Binding()
            {
                Source = _element,
                Path = new PropertyPath(FrameworkElement.LanguageProperty),
                Mode = BindingMode.OneWay,
            };
            // Binding the element's Language onto this object makes the dependency property system
            // call OnLanguageSinkChanged whenever the bound value changes.
            BindingOperations.SetBinding(this, LanguageSinkProperty, _langBind);
            // Loaded runs the callback again, because Language is inherited and may differ once
            // the element is placed in a tree.
            _element.Loaded += (s, e) => OnLanguageChanged();
            OnLanguageChanged();
        }

        /// <summary>
        /// The default value is the current culture's language, so a bound value equal to it raises
        /// no change.
        /// </summary>
        static readonly DependencyProperty LanguageSinkProperty = DependencyProperty.Register("LanguageSink", typeof(XmlLanguage), typeof(LanguageChangeNotifier), new PropertyMetadata(XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.Name), OnLanguageSinkChanged));
        static void OnLanguageSinkChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LanguageChangeNotifier)d).OnLanguageChanged();
        }

        internal virtual void OnLanguageChanged()
        {
            _changeCallBack(GetCulture());
        }

        public CultureInfo GetCulture()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            if (_element != null)
            {
                var dependencyLanguage = (XmlLanguage)_element.GetValue(FrameworkElement.LanguageProperty);
                if (dependencyLanguage != null)
                {
                    try
                    {
                        // GetSpecificCulture throws InvalidOperationException when no specific
                        // culture can be derived from the tag; en-US is used in that case.
                        culture = dependencyLanguage.GetSpecificCulture();
                    }
                    catch (InvalidOperationException)
                    {
                        culture = new CultureInfo("en-us", false);
                    }
                }
            }
            return culture;
        }
    }
}
