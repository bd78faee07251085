/*
 * Code-behind for the condition row control; it only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using Prisarix.Core.Entity;

namespace Prisarix.Search.Base;

public partial class ConditionItemView : UserControl
{
    public ConditionItemView()
    {
        InitializeComponent();
    }
}
