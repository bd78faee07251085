using C1.WPF.Core;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using C1.WPF;
using C1.WPF.TabControl;

namespace C1.WPF.Docking
{
partial class C1DockControl
{
    /// <summary>
    /// Identify the <see cref="PreviewStyle"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty PreviewStyleProperty =
        DependencyPropertyEx.Register<C1DockControl, Style>("PreviewStyle", default, null, delegate (C1DockControl c, Style o, Style n)
        {
        });
 
    /// <summary>
    /// Identify the <see cref="DockTabControlStyle"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty DockTabControlStyleProperty =
        DependencyPropertyEx.Register<C1DockControl, Style>("DockTabControlStyle", default, null, delegate (C1DockControl c, Style o, Style n)
        {
            // The old style is remembered so tab controls still using it take the new one on the
            // next populate.
            c.OnDockTabControlStyleChanged(o, n);
        });

    /// <summary>
    /// Identify the <see cref="SplitterStyle"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SplitterStyleProperty =
        DependencyPropertyEx.Register<C1DockControl, Style>("SplitterStyle", default, null, delegate (C1DockControl c, Style o, Style n)
        {
            // New splitter style reaches existing splitters through the full repopulate.
            c.OnSplitterStyleChanged();
        });

    /// <summary>
    /// Identify the <see cref="OuterPickerStyle"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty OuterPickerStyleProperty =
        DependencyPropertyEx.Register<C1DockControl, Style>("OuterPickerStyle", default, null, delegate (C1DockControl c, Style o, Style n)
        {
        });

    /// <summary>
    /// Identify the <see cref="InnerPickerStyle"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty InnerPickerStyleProperty =
        DependencyPropertyEx.Register<C1DockControl, Style>("InnerPickerStyle", default, null, delegate (C1DockControl c, Style o, Style n)
        {
        });

    /// <summary>
    /// Identify the <see cref="WindowStyle"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty WindowStyleProperty =
        DependencyPropertyEx.Register<C1DockControl, Style>("WindowStyle", default, null, delegate (C1DockControl c, Style o, Style n)
        {
            // Floating windows pick up the new style on a full repopulate.
            c.OnWindowStyleChanged();
        });

    /// <summary>
    /// Identify the <see cref="DockTabHeaderStyle"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty DockTabHeaderStyleProperty =
        DependencyPropertyEx.Register<C1DockControl, Style>("DockTabHeaderStyle", default, null, delegate (C1DockControl c, Style o, Style n)
        {
        });

    /// <summary>
    /// Identify the <see cref="SelectedDockTabHeaderStyle"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SelectedDockTabHeaderStyleProperty =
        DependencyPropertyEx.Register<C1DockControl, Style>("SelectedDockTabHeaderStyle", default, null, delegate (C1DockControl c, Style o, Style n)
        {
        });

    /// <summary>
    /// Identify the <see cref="TabControlBackground"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty TabControlBackgroundProperty =
        DependencyPropertyEx.Register<C1DockControl, Brush>("TabControlBackground", default, null, delegate (C1DockControl c, Brush o, Brush n)
        {
        });

    /// <summary>
    /// Identify the <see cref="TabControlForeground"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty TabControlForegroundProperty =
        DependencyPropertyEx.Register<C1DockControl, Brush>("TabControlForeground", default, null, delegate (C1DockControl c, Brush o, Brush n)
        {
        });

    /// <summary>
    /// Identify the <see cref="HeaderBackground"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty HeaderBackgroundProperty =
        DependencyPropertyEx.Register<C1DockControl, Brush>("HeaderBackground", default, null, delegate (C1DockControl c, Brush o, Brush n)
        {
        });

    /// <summary>
    /// Identify the <see cref="HeaderForeground"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty HeaderForegroundProperty =
        DependencyPropertyEx.Register<C1DockControl, Brush>("HeaderForeground", default, null, delegate (C1DockControl c, Brush o, Brush n)
        {
        });

    /// <summary>
    /// Identify the <see cref="MouseOverBrush"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty MouseOverBrushProperty =
        DependencyPropertyEx.Register<C1DockControl, Brush>("MouseOverBrush", default, null, delegate (C1DockControl c, Brush o, Brush n)
        {
        });

    /// <summary>
    /// Identify the <see cref="PressedBrush"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty PressedBrushProperty =
        DependencyPropertyEx.Register<C1DockControl, Brush>("PressedBrush", default, null, delegate (C1DockControl c, Brush o, Brush n)
        {
        });

    /// <summary>
    /// Gets or sets a style that is used for <see cref="C1DockPreview"/> which is displayed 
    /// when D&amp;D operation is finished.
    /// </summary>        
    public Style PreviewStyle
    {
        get { return (Style)GetValue(PreviewStyleProperty); }
        set { SetValue(PreviewStyleProperty, value); }
    }

    /// <summary>
    /// Gets or sets a style that is used for created <see cref="C1DockTabControl"/> whenever 
    /// <see cref="C1DockControl"/> instance requires to create it.
    /// </summary>        
    public Style DockTabControlStyle
    {
        get { return (Style)GetValue(DockTabControlStyleProperty); }
        set { SetValue(DockTabControlStyleProperty, value); }
    }

    /// <summary>
    /// The old value is kept only until the next populate finishes, which clears it.
    /// </summary>
    private void OnDockTabControlStyleChanged(Style oldValue, Style newValue)
    {
        _oldDocControlTabStyle = oldValue;
        this.InvalidatePanels();
    }

    /// <summary>
    /// Gets or sets a style that is used for <see cref="C1DockSplitter"/> which is displayed between tab controls.
    /// </summary>        
    public Style SplitterStyle
    {
        get { return (Style)GetValue(SplitterStyleProperty); }
        set { SetValue(SplitterStyleProperty, value); }
    }

    private void OnSplitterStyleChanged()
    {
        this.InvalidatePanels();
    }

    /// <summary>
    /// Gets or sets a style that is used for the outer <see cref="C1DockPicker"/> instance.
    /// </summary>        
    public Style OuterPickerStyle
    {
        get { return (Style)GetValue(OuterPickerStyleProperty); }
        set { SetValue(OuterPickerStyleProperty, value); }
    }

    /// <summary>
    /// Gets or sets a style that is used for the inner <see cref="C1DockPicker"/> instance
    /// which belongs to <see cref="C1DockTabControl"/> instance.
    /// </summary>
    public Style InnerPickerStyle
    {
        get { return (Style)GetValue(InnerPickerStyleProperty); }
        set { SetValue(InnerPickerStyleProperty, value); }
    }

    /// <summary>
    /// Gets or sets a style that is used for <see cref="C1DockWindow"/> which references the style
    /// whenever window is being created.
    /// </summary>
    public Style WindowStyle
    {
        get { return (Style)GetValue(WindowStyleProperty); }
        set { SetValue(WindowStyleProperty, value); }
    }

    private void OnWindowStyleChanged()
    {
        this.InvalidatePanels();
    }

    /// <summary>
    /// Gets or sets a style that is used for <see cref="C1TabItemPresenter"/> which references the
    /// style on header when there is multiple headers and content pairs.
    /// </summary>
    public Style DockTabHeaderStyle
    {
        get { return (Style)GetValue(DockTabHeaderStyleProperty); }
        set { SetValue(DockTabHeaderStyleProperty, value); }
    }

    /// <summary>
    /// Gets or sets a style that is used for <see cref="C1TabItemPresenter"/> which references the
    /// style on selected header when there is multiple headers and content pairs.
    /// </summary>
    public Style SelectedDockTabHeaderStyle
    {
        get { return (Style)GetValue(SelectedDockTabHeaderStyleProperty); }
        set { SetValue(SelectedDockTabHeaderStyleProperty, value); }
    }

    /// <summary>
    /// Appearance property. 
    /// 
    /// Gets or sets the background color of internal <see cref="C1DockTabControl"/> instance.
    /// </summary>
    public Brush TabControlBackground
    {
        get { return (Brush)GetValue(TabControlBackgroundProperty); }
        set { SetValue(TabControlBackgroundProperty, value); }
    }

    /// <summary>
    /// Appearance property. 
    /// 
    /// Gets or sets the foreground color of internal <see cref="C1DockTabControl"/> instance.
    /// </summary>
    public Brush TabControlForeground
    {
        get { return (Brush)GetValue(TabControlForegroundProperty); }
        set { SetValue(TabControlForegroundProperty, value); }
    }

    /// <summary>
    /// Appearance property.
    /// 
    /// Gets or sets the background color of header presenter of internal <see cref="C1DockTabControl"/> instance.
    /// </summary>
    public Brush HeaderBackground
    {
        get { return (Brush)GetValue(HeaderBackgroundProperty); }
        set { SetValue(HeaderBackgroundProperty, value); }
    }

    /// <summary>
    /// Appearance property. 
    /// 
    /// Gets or sets the foreground color of header presenter of internal <see cref="C1DockTabControl"/> instance.
    /// </summary>
    public Brush HeaderForeground
    {
        get { return (Brush)GetValue(HeaderForegroundProperty); }
        set { SetValue(HeaderForegroundProperty, value); }
    }

    /// <summary>
    /// Appearance property.  
    /// 
    /// Gets or sets the background color of <see cref="C1DockTabControl"/>'s button under mouse.
    /// </summary>
    public Brush MouseOverBrush
    {
        get { return (Brush)GetValue(MouseOverBrushProperty); }
        set { SetValue(MouseOverBrushProperty, value); }
    }

    /// <summary>
    /// Appearance property. 
    /// 
    /// Gets or sets the background color of <see cref="C1DockTabControl"/>'s pressed button.
    /// </summary>
    public Brush PressedBrush
    {
        get { return (Brush)GetValue(PressedBrushProperty); }
        set { SetValue(PressedBrushProperty, value); }
    }
}
}
