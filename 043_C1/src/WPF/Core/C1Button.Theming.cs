/*
 * Holds the button's lazily created theme behind an internal accessor.
 */
using System;
using System.Windows;

namespace C1.WPF.Core
{
    partial class C1Button
    {
        private Lazy<ThemeEx> _getThemeFunc;

        internal ThemeEx Theme => _getThemeFunc.Value;
    }
}
