/*
 * A theme object that holds its own set of lazily created brushes and an optional FrameworkElement
 * context. ApplicationTheme is one shared instance built without a context. ForContext builds a
 * new, uncached ThemeEx on every call. Dispose drops the brush holders and the context, and it can
 * run more than once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF.Core
{
  partial class ThemeEx : IDisposable
  {
    private Lazy<bool> _isDark;
    private Lazy<Brush> _backgroundBrush;
    private Lazy<Brush> _foregroundBrush;
    private Lazy<Brush> _accentBackgroundBrush;
    private Lazy<Brush> _accentForegroundBrush;
    private Lazy<Brush> _selectionBackgroundBrush;
    private Lazy<Brush> _selectionForegroundBrush;
    private Lazy<Brush> _cursorBackgroundBrush;
    private Lazy<Brush> _editorBackgroundBrush;
    private Lazy<Brush> _editorForegroundBrush;
    private Lazy<Brush> _headerBackgroundBrush;
    private Lazy<Brush> _headerForegroundBrush;
    private Lazy<Brush> _borderBrush;
    private Lazy<Brush> _secondBackgroundBrush;
    private Lazy<Brush> _mouseOverBrush;

    private Lazy<Brush> _criticalBackground;
    private Lazy<Brush> _criticalForeground;
    private Lazy<Brush> _cautionBackground;
    private Lazy<Brush> _cautionForeground;
    private Lazy<Brush> _successBackground;
    private Lazy<Brush> _successForeground;
    private Lazy<Brush> _dividerBrush;

    /// <summary>
    /// This is null when no element was given, in which case Context falls back to
    /// ApplicationContext.
    /// </summary>
    FrameworkElement _context;

    internal static ThemeEx ApplicationTheme { get; private set; } = new ThemeEx();

    private ThemeEx(FrameworkElement context)
    {
      _context = context;
      InitializeModel();
    }

    internal FrameworkElement Context => _context ?? ApplicationContext;

    /// <summary>
    /// This always returns null, so a ThemeEx built without an element has a null Context.
    /// </summary>
    internal static FrameworkElement ApplicationContext
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// A null context is replaced by ApplicationContext, which is null as well. Each call returns a
    /// separate instance whose brushes are built independently.
    /// </summary>
    public static ThemeEx ForContext(FrameworkElement context)
    {
      context = context ?? ApplicationContext;
      return new ThemeEx(context);
    }

    public bool IsDisposed { get; private set; }

    public void Dispose()
    {
      // IsDisposed makes a repeated Dispose return at once.
      if (IsDisposed)
      {
        return;
      }

      IsDisposed = true;

      // Setting the Lazy fields to null releases any brushes already created, and it means the
      // brush properties cannot be read after this point.
      _isDark = null;

      _backgroundBrush = null;
      _foregroundBrush = null;

      _accentBackgroundBrush = null;
      _accentForegroundBrush = null;
      _selectionBackgroundBrush = null;
      _selectionForegroundBrush = null;
      _cursorBackgroundBrush = null;

      _editorBackgroundBrush = null;
      _editorForegroundBrush = null;

      _headerBackgroundBrush = null;
      _headerForegroundBrush = null;
      _borderBrush = null;
      _secondBackgroundBrush = null;
      _mouseOverBrush = null;

      _criticalBackground = null;
      _criticalForeground = null;
      _cautionBackground = null;
      _cautionForeground = null;
      _successBackground = null;
      _successForeground = null;
      _dividerBrush = null;

      _context = null;
    }

    public ThemeEx()
    {
      InitializeModel();
    }
  }
}
