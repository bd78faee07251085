/*
 * Lazily built colour model for a theme. InitializeModel wraps each brush factory in a Lazy, and
 * each public property returns that Lazy's value, so a brush is created on its first read and the
 * same instance is returned afterwards for this ThemeEx. Several factories read other properties,
 * such as ForegroundBrush or IsDark, so reading one property can create others first.
 * InitializeModel has to run before any property is read, and the properties can no longer be read
 * once Dispose has set the Lazy fields to null.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.Core
{
  partial class ThemeEx : System.IDisposable
  {
    private void InitializeModel()
    {
      // LazyThreadSafetyMode.None takes no lock, so first reads from different threads must not
      // overlap. An exception thrown by a factory is cached and thrown again on every later read.
      const System.Threading.LazyThreadSafetyMode ThreadSafetyMode = System.Threading.LazyThreadSafetyMode.None;
      _isDark = new Lazy<bool>(GetIsDark, ThreadSafetyMode);
      _backgroundBrush = new Lazy<Brush>(GetBackgroundBrush, ThreadSafetyMode);
      _foregroundBrush = new Lazy<Brush>(GetForegroundBrush, ThreadSafetyMode);
      _accentBackgroundBrush = new Lazy<Brush>(GetAccentBackgroundBrush, ThreadSafetyMode);
      _accentForegroundBrush = new Lazy<Brush>(GetAccentForegroundBrush, ThreadSafetyMode);
      _selectionBackgroundBrush = new Lazy<Brush>(GetSelectionBackgroundBrush, ThreadSafetyMode);
      _selectionForegroundBrush = new Lazy<Brush>(GetSelectionForegroundBrush, ThreadSafetyMode);
      _cursorBackgroundBrush = new Lazy<Brush>(GetCursorBackgroundBrush, ThreadSafetyMode);
      _editorBackgroundBrush = new Lazy<Brush>(GetEditorBackgroundBrush, ThreadSafetyMode);
      _editorForegroundBrush = new Lazy<Brush>(GetEditorForegroundBrush, ThreadSafetyMode);
      _headerBackgroundBrush = new Lazy<Brush>(GetHeaderBackgroundBrush, ThreadSafetyMode);
      _headerForegroundBrush = new Lazy<Brush>(GetHeaderForegroundBrush, ThreadSafetyMode);
      _borderBrush = new Lazy<Brush>(GetBorderBrush, ThreadSafetyMode);
      _secondBackgroundBrush = new Lazy<Brush>(GetSecondBackgroundBrush, ThreadSafetyMode);
      _mouseOverBrush = new Lazy<Brush>(GetMouseOverBrush, ThreadSafetyMode);
      _criticalBackground = new Lazy<Brush>(GetCriticalBackground, ThreadSafetyMode);
      _criticalForeground = new Lazy<Brush>(GetCriticalForeground, ThreadSafetyMode);
      _cautionBackground = new Lazy<Brush>(GetCautionBackground, ThreadSafetyMode);
      _cautionForeground = new Lazy<Brush>(GetCautionForeground, ThreadSafetyMode);
      _successBackground = new Lazy<Brush>(GetSuccessBackground, ThreadSafetyMode);
      _successForeground = new Lazy<Brush>(GetSuccessForeground, ThreadSafetyMode);
      _dividerBrush = new Lazy<Brush>(GetDividerBrush, ThreadSafetyMode);
    }

    public bool IsDark => _isDark.Value;

    public Brush BackgroundBrush => _backgroundBrush.Value;

    public Brush ForegroundBrush => _foregroundBrush.Value;

    public Brush AccentBackground => _accentBackgroundBrush.Value;

    public Brush AccentForeground => _accentForegroundBrush.Value;

    public Brush SelectionBackgroundBrush => _selectionBackgroundBrush.Value;

    public Brush SelectionForegroundBrush => _selectionForegroundBrush.Value;

    public Brush CursorBackgroundBrush => _cursorBackgroundBrush.Value;

    /// <summary>
    /// This returns the ForegroundBrush instance itself rather than a brush of its own.
    /// </summary>
    public Brush CursorForegroundBrush => ForegroundBrush;

    public Brush EditorBackgroundBrush => _editorBackgroundBrush.Value;

    public Brush EditorForegroundBrush => _editorForegroundBrush.Value;

    public Brush HeaderBackgroundBrush => _headerBackgroundBrush.Value;

    public Brush HeaderForegroundBrush => _headerForegroundBrush.Value;

    public Brush BorderBrush => _borderBrush.Value;

    public Brush SecondBackgroundBrush => _secondBackgroundBrush.Value;

    public Brush MouseOverBrush => _mouseOverBrush.Value;

    public Brush CriticalBackground => _criticalBackground.Value;

    public Brush CriticalForeground => _criticalForeground.Value;

    public Brush CautionBackground => _cautionBackground.Value;

    public Brush CautionForeground => _cautionForeground.Value;

    public Brush SuccessBackground => _successBackground.Value;

    public Brush SuccessForeground => _successForeground.Value;
    public Brush DividerBrush => _dividerBrush.Value;

    /// <summary>
    /// IsDark is always false here, so the header background, border and second background
    /// factories always take their light branch.
    /// </summary>
    private bool GetIsDark() => false;

    private Brush GetBackgroundBrush() => new SolidColorBrush(Colors.White);

    private Brush GetForegroundBrush() => new SolidColorBrush(Colors.Black);

    private Brush GetAccentBackgroundBrush() => ColorEx.FromArgb(0xFF, 0x00, 0x6c, 0xbf).ToSolidBrush(1);

    private Brush GetAccentForegroundBrush() => new SolidColorBrush(Colors.Black);

    /// <summary>
    /// This is derived from ForegroundBrush through WithAlpha, so the first read of
    /// SelectionBackgroundBrush also creates ForegroundBrush; the header foreground and mouse-over
    /// brushes below work the same way.
    /// </summary>
    private Brush GetSelectionBackgroundBrush() => ForegroundBrush.WithAlpha(30);

    /// <summary>
    /// This shares the ForegroundBrush instance instead of creating a brush.
    /// </summary>
    private Brush GetSelectionForegroundBrush() => ForegroundBrush;

    private Brush GetCursorBackgroundBrush() => ColorEx.FromArgb(0xFF, 0x00, 0x78, 0xd4).ToSolidBrush(1);

    private Brush GetEditorBackgroundBrush() => new SolidColorBrush(Colors.White);
    
    private Brush GetEditorForegroundBrush() => new SolidColorBrush(Colors.Black);
    
    /// <summary>
    /// The first read here also evaluates IsDark, which picks which of the two colours is built.
    /// </summary>
    private Brush GetHeaderBackgroundBrush() => IsDark ? ColorEx.FromArgb(0xFF, 0x15, 0x15, 0x16).ToSolidBrush(1) : ColorEx.FromArgb(0xFF, 0xEF, 0xEF, 0xF3).ToSolidBrush(1);

    private Brush GetHeaderForegroundBrush() => ForegroundBrush.WithAlpha(153);

    private Brush GetBorderBrush() => IsDark ? ColorEx.FromArgb(0xFF, 0x26, 0x26, 0x26).ToSolidBrush(1) : ColorEx.FromArgb(0xFF, 0xC4, 0xC4, 0xC4).ToSolidBrush(1);

    private Brush GetSecondBackgroundBrush() => IsDark ? ColorEx.FromArgb(0xFF, 0xA9, 0xA9, 0xA9).ToSolidBrush(1) : ColorEx.FromArgb(0xFF, 0xD3, 0xD3, 0xD3).ToSolidBrush(1);

    private Brush GetMouseOverBrush() => ForegroundBrush.WithAlpha(10);

    /// <summary>
    /// The key is looked up in the application-level resource dictionary, and a key with no entry
    /// gives null.
    /// </summary>
    private object GetResource(string resourceKey) => Application.Current.Resources[resourceKey];
  }
}
