/*
 * Defines the sub window, whose constructor only loads its XAML, and NewLine, a zero-height
 * element as wide as its nearest WrapPanel, which pushes the items after it onto a new row.
 */
using System.Windows;
using Prisarix.Core;
using System.Windows.Controls;
using System.Windows.Data;
namespace Prisarix.SubWindow;

/// <summary>
/// SubView.xaml の相互作用ロジック
/// </summary>
public partial class SubView : Window
{
    public SubView(InfoTypes type)
    {
        InitializeComponent();
    }

}

/// <summary>
/// 改行を含む入力欄の切り替え用
/// </summary>
public class NewLine : FrameworkElement
{
    public NewLine()
    {

        Height = 0;

        var binding = new Binding();
        binding.RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor,
            typeof(WrapPanel), 1);

        binding.Path = new PropertyPath("ActualWidth");

        BindingOperations.SetBinding(this, WidthProperty, binding);
    }
}
