/*
 * Wraps one MenuItemType in bindable menu state: display text, a tooltip, a colour bitmap
 * template, a gray bitmap template, a vector path template, and two plain image sources. All of
 * these are built once, in the constructor. IconType and IsEnabled decide which prebuilt resource
 * the computed IconTemplate, MenuItemIcon and ShowIconType return. Changing either one raises
 * notifications for those three, so bound views refresh without rebuilding any resources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using C1.WPF.Core;
using Prisarix.Core;

namespace Prisarix.ControlLibrary.Menu;

public class MenuItemViewModel : NotifyBase
{
    private string _displayName = "";
    public string DisplayName { get => _displayName; set => SetField(ref _displayName, value); }
    private string _toolTip = "";
    public string ToolTip { get => _toolTip; set => SetField(ref _toolTip, value); }
    public C1IconTemplate PathTemplate { get; set; }
    public C1IconTemplate BitmapTemplate { get; set; }
    public C1IconTemplate BitmapGrayTemplate { get; set; }
    public ImageSource MenuItemNormalIcon { get; set; }
    public ImageSource MenuItemGrayIcon { get; set; }

    public MenuItemViewModel(MenuItemType menuItemType)
    {
        // displayName設定
        DisplayName = menuItemType.DisplayName;
        
        // toolTip.Shortcutあればそのまま表示に使う
        string toolTipText = (string.IsNullOrEmpty(menuItemType.ToolTip))? menuItemType.DisplayName : menuItemType.ToolTip;
        // For example, ToolTip "", DisplayName "Copy" and Shortcut "Ctrl+C" produce "Copy
        // (Ctrl+C)". With no shortcut, the tooltip is just "Copy".
        ToolTip = (string.IsNullOrEmpty(menuItemType.Shortcut))? toolTipText : $"{toolTipText} ({menuItemType.Shortcut})";

        // BitmapTemplate設定
        var factory = new FrameworkElementFactory(typeof(C1BitmapIcon));
        // The template and MenuItemNormalIcon each call LoadImage on their own, so they hold
        // separate BitmapImage instances for the same path.
        factory.SetValue(C1BitmapIcon.SourceProperty, MenuItemViewModel.LoadImage(menuItemType.ImagePath));
        var template = new C1IconTemplate();
        template.VisualTree = factory;
        BitmapTemplate = template;
        MenuItemNormalIcon = MenuItemViewModel.LoadImage(menuItemType.ImagePath);
        
        // BitmapGrayTemplate設定
        var grayFactory = new FrameworkElementFactory(typeof(C1BitmapIcon));
        grayFactory.SetValue(C1BitmapIcon.SourceProperty, MenuItemViewModel.LoadImage(menuItemType.ImageGrayPath));
        var grayTemplate = new C1IconTemplate();
        grayTemplate.VisualTree = grayFactory;
        BitmapGrayTemplate = grayTemplate;
        MenuItemGrayIcon = MenuItemViewModel.LoadImage(menuItemType.ImageGrayPath);
        
        // PathTemplate設定
        var pathFactory = new FrameworkElementFactory(typeof(C1PathIcon));
        pathFactory.SetValue(C1PathIcon.DataProperty, menuItemType.PathData);
        // Because pathSize defaults to NaN, which WPF treats as automatic size, an entry that
        // gives no size lets the icon size itself.
        pathFactory.SetValue(FrameworkElement.WidthProperty, menuItemType.pathSize);
        pathFactory.SetValue(FrameworkElement.HeightProperty, menuItemType.pathSize);
        if (!string.IsNullOrEmpty(menuItemType.PathForeground))
        {
            // ConvertFromString accepts WPF colour strings such as "#FF0000" or "Red".
            PathForeground = (Brush)new BrushConverter().ConvertFromString(menuItemType.PathForeground);
            pathFactory.SetValue(Control.ForegroundProperty, PathForeground);
        }
        else
        {
            // In this branch no Foreground is set on the factory, so the template's path icon
            // takes its colour from its context. PathForeground still reports Black.
            PathForeground = Brushes.Black;
        }
        
        var pathTemplate = new C1IconTemplate();
        pathTemplate.VisualTree = pathFactory;
        PathTemplate = pathTemplate;
        PathData = Geometry.Parse(menuItemType.PathData);
    }

    /// <summary>
    /// Icons are resolved under MenuIcons in the Prisarix.Resource assembly; relativePath is
    /// appended unchanged.
    /// </summary>
    private static BitmapImage LoadImage(string relativePath) =>
        new (new Uri($"pack://application:,,,/Prisarix.Resource;component/MenuIcons/{relativePath}", UriKind.Absolute));

    /// <summary>
    /// The defaults are an Image icon type, disabled and visible. Without further setup, a new item
    /// shows its gray bitmap.
    /// </summary>
    private IconTypes _iconType = IconTypes.Image;
    private bool _isEnabled;
    private bool _isVisible = true;
    private Brush _pathForeground;

    public IconTypes IconType
    {
        get => _iconType;
        set
        {
            // SetField's result gates the three notifications, so they fire only when the value
            // actually changes.
            if (SetField(ref _iconType, value))
            {
                OnPropertyChanged("IconTemplate");
                OnPropertyChanged("MenuItemIcon");
                OnPropertyChanged("ShowIconType");
            }
        }
    }

    public bool IsEnabled
    {
        get => _isEnabled;
        set
        {
            // IsEnabled switches between normal and gray bitmaps. With IconType Path, IconTemplate
            // ignores it.
            if (SetField(ref _isEnabled, value))
            {
                OnPropertyChanged("IconTemplate");
                OnPropertyChanged("MenuItemIcon");
                OnPropertyChanged("ShowIconType");
            }
        }
    }

    public bool IsVisible { get => _isVisible; set => SetField(ref _isVisible, value); }

    public C1IconTemplate IconTemplate => IconType switch
    {
        IconTypes.Path => PathTemplate,
        _ => (IsEnabled) ? BitmapTemplate : BitmapGrayTemplate
    };

    public ImageSource MenuItemIcon => (IsEnabled) ? MenuItemNormalIcon : MenuItemGrayIcon;
    
    public Brush PathForeground { get => _pathForeground; set => SetField(ref _pathForeground, value); }
    public Geometry PathData { get; set; }
    /// <summary>
    /// 1 means path icon, 2 means enabled bitmap and 3 means disabled bitmap. This follows the same
    /// choice as IconTemplate.
    /// </summary>
    public int ShowIconType => IconType switch
    {
        IconTypes.Path => 1,
        _ => (IsEnabled) ? 2 : 3
    };
}
