/*
 * Code-behind for a WPF window whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Prisarix
{
	/// <summary>
	/// CategorySetting.xaml の相互作用ロジック
	/// </summary>
	public partial class CategorySetting : System.Windows.Window
	{
		public CategorySetting()
		{
			this.InitializeComponent();
		}
	}
}
