/*
 * Declares two enums: a sample showing implicit numbering, and an internal list of four target
 * windows with fixed values 1 through 4.
 */
using System.Windows;

using System.Data.SqlClient;

using System.Linq.Expressions;
using System.Windows.Controls;
using System.Xml.Serialization;
using System.Windows.Interop;
using System.Printing;
using System.Resources;
using SmoCommon = Microsoft.SqlServer.Management.Common;


namespace Prisarix
{
	public enum SampleEnum
	{
		One = 1, // 値を指定した場合
		Two, //値を指定しない場合は1からの連番値が割り振られる
		/// <summary>
		/// Three follows Two, so it holds 3.
		/// </summary>
		Three,
	}

	internal enum ターゲットウインドウ
	{
		Person = 1, GroupMemo = 2, InfoA = 3, InfoB = 4
	}
}
