/*
 * Numbered kinds of added report field: period name, notice number, fixed image.
 */
using System.ComponentModel;

namespace VeltaZa
{
	public enum AddFieldInfoTypes
	{

		//設計書で指定される集計単位の期間名称を出力します。
		Term = 1,
		//支払調書用の通知書番号を出力します。
		PostalTransfer = 6,
		//画像を固定で出力します
		Image = 10

	}
}
