/*
 * WPF page whose code-behind only loads its XAML layout through InitializeComponent in the
 * constructor.
 */
using System.Windows;
using System.Windows.Controls;


using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;


namespace Prisarix
{
	/// <summary>
	/// Page1.xaml の相互作用ロジック
	/// </summary>
	public partial class Page1 : Page
	{

		public Page1()
		{
			InitializeComponent();
		}

	}
}
