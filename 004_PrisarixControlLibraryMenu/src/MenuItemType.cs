namespace Prisarix.ControlLibrary.Menu;

/// <summary>
/// メニューアイテムの型
/// </summary>
public record MenuItemType(string Key,
    string DisplayName,
    string ToolTip,
    string ImagePath,
    string ImageGrayPath = "",
    string PathData = "",
    string PathForeground = "",
    double pathSize = double.NaN,
    string Shortcut = "");
