/*
 * Declares an empty code-behind part of CateSettingWindow and four classes, Category410 to
 * Category440, that share one shape: an integer IsUsedCount and a boolean IsAvailable利用, with no
 * behavior of their own.
 */
using System.Windows.Controls;
using System.Data.Entity;
using System.Windows;

using Microsoft.VisualBasic;

namespace Prisarix
{
    /// <summary>
    /// CateSettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class CateSettingWindow : Window
    {       
        
    }

    /// <summary>
    /// All four classes have identical members, so a change to one shape must be repeated in the
    /// other three to keep them alike.
    /// </summary>
    public class Category410 {
          public int IsUsedCount { get; set; }
          public bool IsAvailable利用 { get; set; }
    }

    public class Category420{
          public int IsUsedCount { get; set; }
          public bool IsAvailable利用 { get; set; }
    }

    public class Category430{
          public int IsUsedCount { get; set; }
          public bool IsAvailable利用 { get; set; }
    }

    public class Category440{
          public int IsUsedCount { get; set; }
          public bool IsAvailable利用 { get; set; }
    }
}
