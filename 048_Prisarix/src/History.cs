/*
 * Builds read-only WPF FlowDocuments that show history records, or a single group or person
 * record, as stacked header and body tables. CreateHistoryFlowDocument queries the Hists table
 * with filters and paging taken from SettingInfo, then hands each record to a per-kind builder.
 * CeateFlowDocumentGroup and CeateFlowDocumentPerson each draw one record instead. Each builder
 * adds a header table and then a body table to HistDoc, which every entry point replaces. Body
 * rows come from HistItemから作成, which reads record properties by reflection in the order a settings
 * list gives. The edit button in each history header encodes "Kind{ID},{GroupID}", and
 * EditBtnClick decodes it to open the matching edit window.
 */
using Prisarix.Utility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Prisarix
{
	/// <summary>
	/// Holds one FlowDocument at a time in HistDoc, so a caller has to read or attach it before
	/// calling another Create method.
	/// </summary>
	class History
	{
		/// <summary>
		/// The main window that receives the Home history count, and that is passed to edit windows
		/// and used for navigation.
		/// </summary>
		public MainWindow parenetMainWindow = null;
		// 履歴はGroupDetailとPersonDetailで呼ばれているので、GroupDetail、PersonDetailどちらでもOKにした。
		// ただ、１ページのControlしかもたないので、MainWidowから呼び出しだとGroupDetailが基本。
		public Page pageFamilyOrHome = null;

		/// <summary>
		/// A data context created once per instance; the using block in CreateHistoryFlowDocument
		/// disposes it when that method ends.
		/// </summary>
		private PrisarixEntities contextHist = PrisarixEntities.Create();

		/// <summary>
		/// Font sizes in points. The gaps between them set the header padding: 17 - 13 gives 4 for
		/// Padding調整, and (17 - 13) / 2 gives 2 for Padding調整編集.
		/// </summary>
		public int FontSizeHead = 17;
		public int FontSize本文 = 15;
		public int FontSize項目名 = 12;
		public int SmallFontSize = 13;
		/// <summary>
		/// Extra top padding that aligns the smaller modifier text with the bold header text. It is
		/// set at the start of each entry point.
		/// </summary>
		private int Padding調整 ;
		public int FontSize編集 = 13;
		/// <summary>
		/// Extra top padding that aligns the edit button with the header text. It is computed in
		/// the same place as Padding調整.
		/// </summary>
		private int Padding調整編集;

		/// <summary>
		/// Alternate-row tint for group records; it is the only tint built from a fixed RGB value.
		/// </summary>
		private readonly SolidColorBrush ColorGroup = new SolidColorBrush(Color.FromRgb(219, 232, 255));
		/// <summary>
		/// The remaining tints are parsed from colour strings in SettingInfo when the instance is
		/// constructed.
		/// </summary>
		private readonly SolidColorBrush ColorPerson = (SolidColorBrush)new BrushConverter().ConvertFrom(SettingInfo.GetInstance.個人詳細Background);
		private readonly SolidColorBrush ColorGroupMemo = (SolidColorBrush)new BrushConverter().ConvertFrom(SettingInfo.GetInstance.団体メモBackground);
		private readonly SolidColorBrush ColorInfoA = (SolidColorBrush)new BrushConverter().ConvertFrom(SettingInfo.GetInstance.情報ABackground);
		private readonly SolidColorBrush ColorInfoB = (SolidColorBrush)new BrushConverter().ConvertFrom(SettingInfo.GetInstance.情報BBackground);
		private readonly SolidColorBrush borderColor = (SolidColorBrush)new BrushConverter().ConvertFrom("#CCCCCC");
		private readonly SolidColorBrush headerColor = (SolidColorBrush)new BrushConverter().ConvertFrom("#F2F2F2");
		private readonly SolidColorBrush 日付Color = (SolidColorBrush)new BrushConverter().ConvertFrom("#999999");
		private readonly SolidColorBrush 未設定Color= (SolidColorBrush)new BrushConverter().ConvertFrom("#ED6C00");
		/// <summary>
		/// Records that the last CreateHistoryFlowDocument call fetched, already sorted and paged.
		/// </summary>
		public List<Hist> HistList { get; set; }
		/// <summary>
		/// The document that the last Create call built; every entry point replaces it with a new
		/// instance.
		/// </summary>
		public FlowDocument HistDoc { set; get; }

		/// <summary>
		/// Returns false if the database can't be reached; otherwise it fills HistList and HistDoc
		/// and returns true. With isConverPDF false it reads the date range and paging from the UI
		/// state, and pageFamilyOrHome must then be set. With isConverPDF true it fetches the first
		/// ConvertMaxRecord records of all dates and reports no count. A groupID of -1 means every
		/// group.
		/// </summary>
		public bool CreateHistoryFlowDocument(int groupID, bool isConverPDF)
		{
			try
			{
				// Runs a cheap query to test the connection before any state is touched. On
				// failure the method shows the exception text in a dialog and returns false, so
				// HistDoc keeps its previous content.
				contextHist.Accounts.Count();
			}
			catch (Exception ex)
			{
				var mesWin1 = new MessageBoxEx("エラーが発生しました。サーバーに接続されていない可能性があります。", ex.ToString(),
						MessageBoxButton.OK, MessageBoxImage.Error);
				mesWin1.ShowDialog();
				return false;
			}

			// These padding values depend on the font fields. They are recomputed here so that a
			// caller can change the font sizes between calls.
			Padding調整 = FontSizeHead- SmallFontSize;	// ヘッダーの日付の下に表示する「修正日時者」の位置を合わせるため調整
			Padding調整編集 = (FontSizeHead- FontSize編集)/2 ;	// ヘッダーの「編集」ボタンの位置を合わせるため調整

			HistDoc = new FlowDocument();
			HistDoc.Background = Brushes.Transparent;
			HistDoc.PagePadding = new Thickness(0);

			// The defaults span every date. The PDF path never narrows them, and settings without
			// a range leave them as they are.
			DateTime dateAbove = DateTime.MaxValue;
			DateTime dateBottom = DateTime.MinValue;
			var Is未設定の日付のみ表示 = false;

			if (isConverPDF==false)
			{
				GetShowingDateRange(ref dateAbove, ref dateBottom, ref Is未設定の日付のみ表示);
			}

			// 団体詳細：団体履歴/個人詳細：情報履歴
			var IsGroup = SettingInfo.GetInstance.IsAvailable_Group;
			// These flags pick which record kinds are listed; see the filter below.
			var IsInfoA = SettingInfo.GetInstance.IsAvailable_InfoA;
			var IsInfoB = SettingInfo.GetInstance.IsAvailable_InfoB;

			// 履歴表示を除外か
			var Is履歴表示除外 = SettingInfo.GetInstance.IsAvailable_履歴表示除外;

			// These are the values for the PDF path: start at the first record and take up to
			// ConvertMaxRecord.
			var skip = 0;
			var take = SettingInfo.GetInstance.ConvertMaxRecord;

			// HomeでなくGroupDetailでも下記の数値は、それぞれのGroupDetailで定義されている
			if (isConverPDF == false)
			{
				// The start rows are 1-based, so a start row of 21 gives skip 20, and then
				// GlobalFetchRows records are taken. Home and GroupDetail each keep their own
				// start row.
				if (pageFamilyOrHome.GetType() == typeof(Home))
				{
					skip = UtilInfo.GlobalStartRow_Home - 1;
                }
				else
				{
					skip = UtilInfo.GlobalStartRow_Family - 1;
				}
				take = UtilInfo.GlobalFetchRows;
			}

			#region 履歴表示絞込み・並び替え

			// HistList is reset, so it stays null if none of the branches below runs a query.
			this.HistList = null;
			// Total number of matching rows before Skip and Take. It is handed back to the page so
			// that it can show the paging.
			int count_skip終了まで = 0;
			// The using block disposes the shared context when the block ends.
			using (var db = this.contextHist)
			{
				// The four branches cover every combination of the two flags. With the exclusion
				// setting true, records flagged Is履歴表示除外 are kept. With it false, they are
				// filtered out. The "unset date only" range also requires Is日付未設定.
				if (Is履歴表示除外 == true && Is未設定の日付のみ表示 == false)
				{
					// Each OR clause matches one record kind and has the other two flags false.
					// For example, with IsGroup true, IsInfoA false and IsInfoB true, the first
					// clause picks group rows, the third picks InfoB rows, and the second picks
					// rows where all three flags are false. Both date bounds are inclusive.
					var result = db.Hists.Where(item => (item.IsGroup == IsGroup && item.IsInfoA == false && item.IsInfoB == false)
													 || (item.IsGroup == false && item.IsInfoA == IsInfoA && item.IsInfoB == false)
													 || (item.IsGroup == false && item.IsInfoA == false && item.IsInfoB == IsInfoB))
											.Where(item => item.Date >= dateBottom && item.Date <= dateAbove);
					
					if ( groupID != -1)
					{
						result = result.Where(item => item.GroupID==groupID);
					}

					// The count is taken before paging, so it reflects every matching record and
					// not just the page shown.
					count_skip終了まで = result.Count();
					// Newest records come first, and then the page is cut out.
					this.HistList = result.OrderByDescending(item => item.Date).Skip(skip).Take(take).ToList();
				}
				else if (Is履歴表示除外 == false && Is未設定の日付のみ表示 == false)
				{
					var result = db.Hists.Where(item => (item.IsGroup == IsGroup && item.IsInfoA == false && item.IsInfoB == false)
													 || (item.IsGroup == false && item.IsInfoA == IsInfoA && item.IsInfoB == false)
													 || (item.IsGroup == false && item.IsInfoA == false && item.IsInfoB == IsInfoB))
											.Where(item => item.Is履歴表示除外 == false && item.Date >= dateBottom && item.Date <= dateAbove);

					if (groupID != -1)
					{
						result = result.Where(item => item.GroupID == groupID);
					}

					count_skip終了まで = result.Count();
					this.HistList = result.OrderByDescending(item => item.Date).Skip(skip).Take(take).ToList();
				}
				else if (Is履歴表示除外 == true && Is未設定の日付のみ表示 != false)
				{
					var result = db.Hists.Where(item => (item.IsGroup == IsGroup && item.IsInfoA == false && item.IsInfoB == false)
													 || (item.IsGroup == false && item.IsInfoA == IsInfoA && item.IsInfoB == false)
													 || (item.IsGroup == false && item.IsInfoA == false && item.IsInfoB == IsInfoB))
											.Where(item => item.Is日付未設定 == true)
											.Where(item => item.Date >= dateBottom && item.Date <= dateAbove);

					if (groupID != -1)
					{
						result = result.Where(item => item.GroupID == groupID);
					}

					count_skip終了まで = result.Count();
					this.HistList = result.OrderByDescending(item => item.Date).Skip(skip).Take(take).ToList();
				}
				else if (Is履歴表示除外 == false)
				{
					if (Is未設定の日付のみ表示 != false)
					{
						var result = db.Hists.Where(item => (item.IsGroup == IsGroup && item.IsInfoA == false && item.IsInfoB == false)
													 || (item.IsGroup == false && item.IsInfoA == IsInfoA && item.IsInfoB == false)
													 || (item.IsGroup == false && item.IsInfoA == false && item.IsInfoB == IsInfoB))
											.Where(item => item.Is日付未設定 == true)
											.Where(item => item.Is履歴表示除外 == false && item.Date >= dateBottom && item.Date <= dateAbove);

						if (groupID != -1)
						{
							result = result.Where(item => item.GroupID == groupID);
						}

						count_skip終了まで = result.Count();
						this.HistList = result.OrderByDescending(item => item.Date).Skip(skip).Take(take).ToList();
					}
				}
				#endregion

				if (this.HistList == null) return false;

				// The pre-paging count is written back to whichever page is hosting this list. Any
				// page that is not Home is cast to GroupDetail.
				if (isConverPDF==false)
				{
					if (pageFamilyOrHome.GetType() == typeof(Home))
					{
						this.parenetMainWindow.履歴HistCount_Home = count_skip終了まで;
					}
					else
					{
						((GroupDetail)this.pageFamilyOrHome).履歴HistCount_Family = count_skip終了まで;
					}
				}

				// Every body table uses this border colour and text colour.
				var brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#CCCCCC");
				var foreColor = (SolidColorBrush)new BrushConverter().ConvertFrom("#3E3A39");

				foreach (var item in this.HistList)
				{
					// One body table per record. Its top border is 0 because the header table that
					// the builder adds just before it draws the line above. The bottom margin of
					// 10 separates one entry from the next.
					var tbl = new Table()
					{
						CellSpacing = 0,
						Margin = new Thickness(0, 0, 0, 10),
						Padding = new Thickness(0),
						BorderThickness = new Thickness(1, 0, 1, 1),
						BorderBrush = brush,
						FontSize = FontSize本文,
						FontFamily = new FontFamily("Meiryo UI"),
						LineHeight = 22,
						Foreground = foreColor,
					};

					var tg = new TableRowGroup();

					// Slashes in the culture's short date are replaced with dots. The modifier's
					// name is appended after a space.
					string 修正日時者 = item.修正日時.Value.ToShortDateString().Replace("/", ".") + " " + item.修正者 ;
					// The header reads as the short date followed by the abbreviated day name in
					// full-width parentheses.
					string ヘッダー日付 = item.Date.Value.ToString("ddd");
					ヘッダー日付  = item.Date.Value.ToShortDateString().Replace("/", ".")
							+ "（" + ヘッダー日付  + "）";

					// The group flag is tested first, then InfoB, then InfoA. A record with none
					// of these flags set adds nothing to the document.
					if (item.IsGroup == true)
					{
						this.CreateGroupMemoHistory(item, tbl, tg, ヘッダー日付, 修正日時者);
					}
					else if (item.IsInfoB == true)
					{
						CreateInfoBHistory(item, tbl, tg, ヘッダー日付, 修正日時者);
					}
					else if (item.IsInfoA == true)
					{ 	
						CreateInfoAHistory(item, tbl, tg, ヘッダー日付, 修正日時者);
					}
				}
			
			}

			return true;
	}

		// DB検索で使用
		private static void GetShowingDateRange(ref DateTime dateAbove, ref DateTime dateBottom, ref bool Is未設定の日付のみ表示) 
		{
			int currentYear = DateTime.Now.Year;

			switch (SettingInfo.GetInstance.表示範囲選択)
			{
				case 履歴表示範囲.全て:
					dateAbove = DateTime.MaxValue;
					dateBottom = DateTime.MinValue;
					break;
				case 履歴表示範囲.今年:
					dateAbove = new DateTime(currentYear, 12, 31);
					dateBottom = new DateTime(currentYear, 1, 1);
					break;
				case 履歴表示範囲.去年:
					dateAbove = new DateTime(currentYear - 1, 12, 31);
					dateBottom = new DateTime(currentYear - 1, 1, 1);
					break;
				case 履歴表示範囲.一昨年:
					dateAbove = new DateTime(currentYear - 2, 12, 31);
					dateBottom = new DateTime(currentYear - 2, 1, 1);
					break;
				case 履歴表示範囲.過去1ヶ月:
					dateAbove = DateTime.MaxValue;
					dateBottom = DateTime.Now.AddMonths(-1);
					break;
				case 履歴表示範囲.過去1年:
					dateAbove = DateTime.MaxValue;
					dateBottom = DateTime.Now.AddYears(-1);
					break;
				case 履歴表示範囲.未設定の日付:
					Is未設定の日付のみ表示 = true;
					break;
				case 履歴表示範囲.未定義1:
				case 履歴表示範囲.未定義2:
				case 履歴表示範囲.未定義3:
				default:
					break;
			}
		}

		/// <summary>
		/// Replaces HistDoc with a single header and body table for one group record, without using
		/// the database context. Nothing is shown in the date slot, so an empty date string is
		/// passed.
		/// </summary>
		public void CeateFlowDocumentGroup(Grp grp)
		{
			Padding調整 = FontSizeHead- SmallFontSize;	// ヘッダーの日付の下に表示する「修正日時者」の位置を合わせるため調整
			Padding調整編集 = (FontSizeHead- FontSize編集)/2 ;	// ヘッダーの「編集」ボタンの位置を合わせるため調整

			HistDoc = new FlowDocument();
			HistDoc.Background = Brushes.Transparent;
			HistDoc.PagePadding = new Thickness(0);

			var brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#CCCCCC");
			var foreColor = (SolidColorBrush)new BrushConverter().ConvertFrom("#3E3A39");

			var tbl = new Table()
			{
				CellSpacing = 0,
				Margin =new Thickness(0,0,0,10) ,
				Padding = new Thickness(0),
				BorderThickness = new Thickness(1, 0, 1, 1),
				BorderBrush = brush,
				FontSize = FontSize本文,
				FontFamily = new FontFamily("Meiryo UI"),
				LineHeight = 22,
				Foreground= foreColor,
			};

			var tg = new TableRowGroup();

			string 修正日時者 = grp.UpdatedAt.ToShortDateString().Replace("/", ".") + " " + grp.UpdatedBy ;
			string ヘッダー日付 = "";
			CreateGroupHistory(grp, tbl, tg, ヘッダー日付, 修正日時者);
		}

		/// <summary>
		/// Does the same as CeateFlowDocumentGroup, but for one person record, with the person's
		/// name as the header.
		/// </summary>
		public void CeateFlowDocumentPerson(Person item)
		{
			Padding調整 = FontSizeHead- SmallFontSize;	// ヘッダーの日付の下に表示する「修正日時者」の位置を合わせるため調整
			Padding調整編集 = (FontSizeHead- FontSize編集)/2 ;	// ヘッダーの「編集」ボタンの位置を合わせるため調整

			HistDoc = new FlowDocument();
			HistDoc.Background = Brushes.Transparent;
			HistDoc.PagePadding = new Thickness(0);

			var brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#CCCCCC");
			var foreColor = (SolidColorBrush)new BrushConverter().ConvertFrom("#3E3A39");

			var tbl = new Table()
			{
				CellSpacing = 0,
				Margin =new Thickness(0,0,0,10) ,
				Padding = new Thickness(0),
				BorderThickness = new Thickness(1, 0, 1, 1),
				BorderBrush = brush,
				FontSize = FontSize本文,
				FontFamily = new FontFamily("Meiryo UI"),
				LineHeight = 22,
				Foreground= foreColor,
			};

			var tg = new TableRowGroup();

			string 修正日時者 = item.UpdatedAt.ToShortDateString().Replace("/", ".") + " " + item.UpdatedBy ;
			string ヘッダー日付 = "";
			CreatePersonHistory(item, tbl, tg, ヘッダー日付, 修正日時者);
		}

		/// <summary>
		/// Draws a group memo entry: a header with an edit button, then a single-column body
		/// holding the memo text and an optional category line. The button carries "GroupMemo{memo
		/// ID},{GroupID}", for example "GroupMemo12,5".
		/// </summary>
		private void CreateGroupMemoHistory(Hist histItem, Table tbl, TableRowGroup tg, string ヘッダー日付, string 修正日時者)
		{

			var fm = histItem.GroupMemoes.FirstOrDefault();
			string tgtID = "GroupMemo" + fm.ID.ToString() + "," + histItem.GroupID.ToString();

			// The header tint comes from the "BackgroundHeader:" parameter in the category's
			// Style. An empty string falls back to the default grey in InsertHeader.
			var BackgroundHeader = fm.Category400 == null ? "" : Utils.GetParameterFromString(fm.Category400.Style, "BackgroundHeader:");

            InsertHeader(ヘッダー日付, fm.団体メモ名前, 修正日時者, tgtID, false, BackgroundHeader);

			var category名称 = fm.Category400 == null || string.IsNullOrEmpty(fm.Category400.名前) ? "" : "[" + fm.Category400.名前 + "]";

			// The memo body is a single auto-width column.
			tbl.Columns.Add(new TableColumn() { Width = GridLength.Auto });

            // TermExDataを読み込んで、履歴表示設定を行う
            Term term = SettingInfo.GetInstance.GroupMemo_HistItem順番.Where(x => x.term.出力用名称 == "団体メモテキスト1").FirstOrDefault()?.term;

            // Passing -1 as the column span means no label cell is drawn, so the memo text becomes
            // cell 0 of the only row. If a term is found, its history formatting applies to that
            // text.
            InsertContentToTable(tg, GetHeaderText("内容"), fm.団体メモテキスト1, "", term, "", "", "",null,-1, Brushes.White); // 漢字2文字、3文字は間隔を空ける工夫

			// This works because the content cell is cell 0 when the span is -1. When the memo
			// text is empty but a category exists, the empty paragraph is removed so that the
			// category line sits at the top.
			if (fm.団体メモテキスト1 == "" && category名称 != "")
			{
				tg.Rows[0].Cells[0].Blocks.Remove(tg.Rows[0].Cells[0].Blocks.FirstBlock); // 団体メモテキストが空欄の場合、最初はから行が入ったので、それを除外
			}

			// カテゴリー表示
			if (category名称 != "")
			{
				// The category name is appended to the same cell in square brackets. If the
				// category defines a colour, the text uses it.
				var p = new Paragraph(new Run(category名称));
				if (!string.IsNullOrEmpty(fm.Category400.Color))
				{
					p.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom(fm.Category400.Color);
				}

				tg.Rows[0].Cells[0].Blocks.Add(p);
			}

			// The body is added to HistDoc only after InsertHeader, so the header appears above
			// it.
			tbl.RowGroups.Add(tg);

			this.HistDoc.Blocks.Add(tbl);
		} // CreateGroupMemoHistory END

		/// <summary>
		/// Draws an InfoA entry, using only the first InfoA linked to the history record. The edit
		/// ID is "InfoA{ID},{GroupID}".
		/// </summary>
		private void CreateInfoAHistory(Hist item, Table tbl, TableRowGroup tg, string ヘッダー日付, string 修正日時者)
		{
			Type tgtTypeOf = typeof(InfoA);
			var 順番ClsLIst = SettingInfo.GetInstance.InfoA_HistItem順番; // 表示の順番と大きさがわかるリスト
			var fe = item.InfoAs.First(); // InfoAのClsは1件のリストになっているので
			string tgtID = "InfoA" + fe.ID.ToString() + "," + item.GroupID.ToString();

			string BackgroundHeader = "";
			var BackgroundHeader200 = fe.Category200 == null ? "" : Utils.GetParameterFromString(fe.Category200.Style, "BackgroundHeader:");
			var BackgroundHeader210 = fe.Category210 == null ? "" : Utils.GetParameterFromString(fe.Category210.Style, "BackgroundHeader:");
			var BackgroundHeader220 = fe.Category220 == null ? "" : Utils.GetParameterFromString(fe.Category220.Style, "BackgroundHeader:");
			var BackgroundHeader230 = fe.Category230 == null ? "" : Utils.GetParameterFromString(fe.Category230.Style, "BackgroundHeader:");
			var BackgroundHeader240 = fe.Category240 == null ? "" : Utils.GetParameterFromString(fe.Category240.Style, "BackgroundHeader:");
			// Later categories override earlier ones, so the last non-empty value among 200 to 240
			// wins. For example, if 210 and 230 both set a tint, 230's tint is used.
			BackgroundHeader = BackgroundHeader200 == "" ? BackgroundHeader : BackgroundHeader200;
			BackgroundHeader = BackgroundHeader210 == "" ? BackgroundHeader : BackgroundHeader210;
			BackgroundHeader = BackgroundHeader220 == "" ? BackgroundHeader : BackgroundHeader220;
			BackgroundHeader = BackgroundHeader230 == "" ? BackgroundHeader : BackgroundHeader230;
			BackgroundHeader = BackgroundHeader240 == "" ? BackgroundHeader : BackgroundHeader240;

			InsertHeader(ヘッダー日付, fe.情報A名前, 修正日時者, tgtID, fe.Is日付未設定, BackgroundHeader);

			var cellBackgound = (SolidColorBrush)new BrushConverter().ConvertFrom(SettingInfo.GetInstance.情報ABackground);
			// Four columns in label, value, label, value order. The star widths add up to 100, so
			// the label columns get 20% each and the value columns 30% each.
			GridLength tableColumnWidth8ForA =  new GridLength(20, GridUnitType.Star);
			GridLength tableColumnWidth123ForA = new GridLength(30, GridUnitType.Star);
			tbl.Columns.Add(new TableColumn() { Width = tableColumnWidth8ForA  });
			tbl.Columns.Add(new TableColumn() { Width = tableColumnWidth123ForA });
			tbl.Columns.Add(new TableColumn() { Width = tableColumnWidth8ForA  });
			tbl.Columns.Add(new TableColumn() { Width = tableColumnWidth123ForA  });

			HistItemから作成(順番ClsLIst, tgtTypeOf, tbl, tg, null, fe, null, null, null);
		}

		/// <summary>
		/// Draws an InfoB entry. When the history record has no linked InfoB, First throws, and
		/// only a header with a message is drawn. That header gets no edit ID and no body.
		/// </summary>
		private void CreateInfoBHistory(Hist item, Table tbl, TableRowGroup tg, string ヘッダー日付, string 修正日時者)
		{
			Type tgtTypeOf = typeof(InfoB);
			var 順番ClsLIst = SettingInfo.GetInstance.InfoB_HistItem順番; // 表示の順番と大きさがわかるリスト

			InfoB fe;
			try
			{
				fe = item.InfoBs.First(); // InfoBのClsは1件のリストになっているので
			}
			catch (Exception)
			{
				this.InsertHeader(ヘッダー日付, string.Format("ID{0}の履歴アイテムはありませんでした。", item.ID), 修正日時者, "", false, "");
				return; // 紐づいた情報Bがないので、この下表示はできない。
			}

			// The edit ID is "InfoB{ID},{GroupID}". EditBtnClick tells it apart from the InfoA ID
			// by its prefix.
			string tgtID = "InfoB" + fe.ID.ToString() + "," + item.GroupID.ToString();

			string BackgroundHeader = "";
			// As with InfoA, the last non-empty header tint among categories 300 to 340 is used.
			var BackgroundHeader300 = fe.Category300 == null ? "" : Utils.GetParameterFromString(fe.Category300.Style, "BackgroundHeader:");
			var BackgroundHeader310 = fe.Category310 == null ? "" : Utils.GetParameterFromString(fe.Category310.Style, "BackgroundHeader:");
			var BackgroundHeader320 = fe.Category320 == null ? "" : Utils.GetParameterFromString(fe.Category320.Style, "BackgroundHeader:");
			var BackgroundHeader330 = fe.Category330 == null ? "" : Utils.GetParameterFromString(fe.Category330.Style, "BackgroundHeader:");
			var BackgroundHeader340 = fe.Category340 == null ? "" : Utils.GetParameterFromString(fe.Category340.Style, "BackgroundHeader:");
			BackgroundHeader = BackgroundHeader300 == "" ? BackgroundHeader : BackgroundHeader300;
			BackgroundHeader = BackgroundHeader310 == "" ? BackgroundHeader : BackgroundHeader310;
			BackgroundHeader = BackgroundHeader320 == "" ? BackgroundHeader : BackgroundHeader320;
			BackgroundHeader = BackgroundHeader330 == "" ? BackgroundHeader : BackgroundHeader330;
			BackgroundHeader = BackgroundHeader340 == "" ? BackgroundHeader : BackgroundHeader340;

			InsertHeader(ヘッダー日付, fe.情報B名前, 修正日時者, tgtID, fe.Is日付未設定, BackgroundHeader);

			GridLength tableColumnWidth8ForA = new GridLength(20, GridUnitType.Star);
			GridLength tableColumnWidth123ForA = new GridLength(30, GridUnitType.Star);
			tbl.Columns.Add(new TableColumn() { Width = tableColumnWidth8ForA });
			tbl.Columns.Add(new TableColumn() { Width = tableColumnWidth123ForA });
			tbl.Columns.Add(new TableColumn() { Width = tableColumnWidth8ForA });
			tbl.Columns.Add(new TableColumn() { Width = tableColumnWidth123ForA });

			HistItemから作成(順番ClsLIst, tgtTypeOf, tbl, tg, null, null, fe, null, null);
		}

		/// <summary>
		/// Draws one group record. The header shows the representative's name with the group name
		/// in parentheses, and has no edit button. The body uses the same four-column layout.
		/// </summary>
		private void CreateGroupHistory(Grp item, Table tbl, TableRowGroup tg, string ヘッダー日付, string 修正日時者)
		{
			Type tgtTypeOf = typeof(Grp);
			var 順番ClsLIst = SettingInfo.GetInstance.Group_HistItem順番; // 表示の順番と大きさがわかるリスト

			string BackgroundHeader = "";
			var BackgroundHeader000 = item.Category000 == null ? "" : Utils.GetParameterFromString(item.Category000.Style, "BackgroundHeader:");
			var BackgroundHeader010 = item.Category010 == null ? "" : Utils.GetParameterFromString(item.Category010.Style, "BackgroundHeader:");
			var BackgroundHeader020 = item.Category020 == null ? "" : Utils.GetParameterFromString(item.Category020.Style, "BackgroundHeader:");
			var BackgroundHeader030 = item.Category030 == null ? "" : Utils.GetParameterFromString(item.Category030.Style, "BackgroundHeader:");
			var BackgroundHeader040 = item.Category040 == null ? "" : Utils.GetParameterFromString(item.Category040.Style, "BackgroundHeader:");
			var BackgroundHeader050 = item.Category050 == null ? "" : Utils.GetParameterFromString(item.Category050.Style, "BackgroundHeader:");
			// The last non-empty tint among categories 000 to 050 wins.
			BackgroundHeader = BackgroundHeader000 == "" ? BackgroundHeader : BackgroundHeader000;
			BackgroundHeader = BackgroundHeader010 == "" ? BackgroundHeader : BackgroundHeader010;
			BackgroundHeader = BackgroundHeader020 == "" ? BackgroundHeader : BackgroundHeader020;
			BackgroundHeader = BackgroundHeader030 == "" ? BackgroundHeader : BackgroundHeader030;
			BackgroundHeader = BackgroundHeader040 == "" ? BackgroundHeader : BackgroundHeader040;
			BackgroundHeader = BackgroundHeader050 == "" ? BackgroundHeader : BackgroundHeader050;

			InsertSingleHeader(item.代表姓名 + "（" + item.団体名 + "）", 修正日時者, BackgroundHeader);

			GridLength tableColumnWidth8ForA = new GridLength(20, GridUnitType.Star);
			GridLength tableColumnWidth123ForA = new GridLength(30, GridUnitType.Star);
			tbl.Columns.Add(new TableColumn() { Width = tableColumnWidth8ForA });
			tbl.Columns.Add(new TableColumn() { Width = tableColumnWidth123ForA });
			tbl.Columns.Add(new TableColumn() { Width = tableColumnWidth8ForA });
			tbl.Columns.Add(new TableColumn() { Width = tableColumnWidth123ForA });

			HistItemから作成(順番ClsLIst, tgtTypeOf, tbl, tg, null, null, null, item, null);
		}

		/// <summary>
		/// Draws one person record, with the family and given names as the header.
		/// </summary>
		private void CreatePersonHistory(Person item, Table tbl, TableRowGroup tg, string ヘッダー日付, string 修正日時者)
		{
			Type tgtTypeOf = typeof(Person);
			var 順番ClsLIst = SettingInfo.GetInstance.Person_HistItem順番; // 表示の順番と大きさがわかるリスト

			string BackgroundHeader = "";
			// The variables are numbered 000 to 040, but they read categories 100 to 140; the last
			// non-empty one wins.
			var BackgroundHeader000 = item.Category100 == null ? "" : Utils.GetParameterFromString(item.Category100.Style, "BackgroundHeader:");
			var BackgroundHeader010 = item.Category110 == null ? "" : Utils.GetParameterFromString(item.Category110.Style, "BackgroundHeader:");
			var BackgroundHeader020 = item.Category120 == null ? "" : Utils.GetParameterFromString(item.Category120.Style, "BackgroundHeader:");
			var BackgroundHeader030 = item.Category130 == null ? "" : Utils.GetParameterFromString(item.Category130.Style, "BackgroundHeader:");
			var BackgroundHeader040 = item.Category140 == null ? "" : Utils.GetParameterFromString(item.Category140.Style, "BackgroundHeader:");
			BackgroundHeader = BackgroundHeader000 == "" ? BackgroundHeader : BackgroundHeader000;
			BackgroundHeader = BackgroundHeader010 == "" ? BackgroundHeader : BackgroundHeader010;
			BackgroundHeader = BackgroundHeader020 == "" ? BackgroundHeader : BackgroundHeader020;
			BackgroundHeader = BackgroundHeader030 == "" ? BackgroundHeader : BackgroundHeader030;
			BackgroundHeader = BackgroundHeader040 == "" ? BackgroundHeader : BackgroundHeader040;

			InsertSingleHeader(item.姓 + " " + item.名, 修正日時者, BackgroundHeader);

			GridLength tableColumnWidth8ForA = new GridLength(20, GridUnitType.Star);
			GridLength tableColumnWidth123ForA = new GridLength(30, GridUnitType.Star);
			tbl.Columns.Add(new TableColumn() { Width = tableColumnWidth8ForA });
			tbl.Columns.Add(new TableColumn() { Width = tableColumnWidth123ForA });
			tbl.Columns.Add(new TableColumn() { Width = tableColumnWidth8ForA });
			tbl.Columns.Add(new TableColumn() { Width = tableColumnWidth123ForA });

			HistItemから作成(順番ClsLIst, tgtTypeOf, tbl, tg, null, null, null, null, item);
		}

		/// <summary>
		/// Looks up a category's display name and text colour by ID. The list is cast to the
		/// concrete List type whose name matches 対象のCategory名. Any name not listed here, such as
		/// the 000 or 100 series, reaches default and returns the object with nothing assigned.
		/// </summary>
		private CategoryHist用 GetCategory名称(string 対象のCategory名, IList objCategoryList, int CategoryID)
		{
			CategoryHist用 category = new CategoryHist用();

			switch (対象のCategory名)
			{
				case "Category200":
					var c200 = ((List<Category200>)objCategoryList).Find(x => x.ID == CategoryID); // Typeの変換
					category.名称 = c200.名前;
					category.文字色 = c200.Color;
					break;
				case "Category210":
					var c210 = ((List<Category210>)objCategoryList).Find(x => x.ID == CategoryID);
					category.名称 = c210.名前;
					category.文字色 = c210.Color;
					break;
				case "Category220":
					var c220 = ((List<Category220>)objCategoryList).Find(x => x.ID == CategoryID);
					category.名称 = c220.名前;
					category.文字色 = c220.Color;
					break;
				case "Category230":
					var c230 = ((List<Category230>)objCategoryList).Find(x => x.ID == CategoryID);
					category.名称 = c230.名前;
					category.文字色 = c230.Color;
					break;
				case "Category240":
					var c240 = ((List<Category240>)objCategoryList).Find(x => x.ID == CategoryID); // Typeの変換
					category.名称 = c240.名前;
					category.文字色 = c240.Color;
					break;
				case "Category300":
					var c300 = ((List<Category300>)objCategoryList).Find(x => x.ID == CategoryID);
					category.名称 = c300.名前;
					category.文字色 = c300.Color;
					break;
				case "Category310":
					var c310 = ((List<Category310>)objCategoryList).Find(x => x.ID == CategoryID);
					category.名称 = c310.名前;
					category.文字色 = c310.Color;
					break;
				case "Category320":
					var c320 = ((List<Category320>)objCategoryList).Find(x => x.ID == CategoryID);
					category.名称 = c320.名前;
					category.文字色 = c320.Color;
					break;
				case "Category330":
					var c330 = ((List<Category330>)objCategoryList).Find(x => x.ID == CategoryID);
					category.名称 = c330.名前;
					category.文字色 = c330.Color;
					break;
				case "Category340":
					var c340 = ((List<Category340>)objCategoryList).Find(x => x.ID == CategoryID);
					category.名称 = c340.名前;
					category.文字色 = c340.Color;
					break;
				case "Category400":
					var c400 = ((List<Category400>)objCategoryList).Find(x => x.ID == CategoryID);
					category.名称 = c400.名前;
					category.文字色 = c400.Color;
					break;
				default:
					break;
			}
			return category;
		}
		/// <summary>
		/// Alternates row backgrounds by row index. Even rows are white, and odd rows get the tint
		/// for the record kind. For example, rows 0, 1 and 2 of an InfoA body are white, ColorInfoA
		/// and white. A type not listed here gets white.
		/// </summary>
		private SolidColorBrush GetWhiteOrColor_背景色(int no, Type tgtTypeOf)
		{
			if (no % 2 == 0)
			{
				return Brushes.White;
			}

			if (tgtTypeOf == typeof(GroupMemo))
			{
				return ColorGroupMemo;
			}
			else if (tgtTypeOf == typeof(InfoA))
			{
				return ColorInfoA;
			}
			else if (tgtTypeOf == typeof(InfoB))
			{
				return ColorInfoB;
			}
			else if (tgtTypeOf == typeof(Grp)) 
			{
				return ColorGroup;
			}
			else if (tgtTypeOf == typeof(Person))
			{
				return ColorPerson;
			}

			return Brushes.White;
		}

		/// <summary>
		/// Converts each element to the first generic argument of type. The result is a lazy
		/// sequence, so any conversion errors only surface when it is enumerated. A type with no
		/// generic arguments makes First throw.
		/// </summary>
		public static object ConvertList(List<object> value, Type type)
		{
			var containedType = type.GenericTypeArguments.First();
			return value.Select(item => Convert.ChangeType(item, containedType));
		}

		/// <summary>
		/// Builds the body rows in two passes. The first pass turns each entry of 順番ClsLIst into a
		/// label, a value string, a size and an optional colour. The second pass lays those out,
		/// two items per row or one item per row. Only the parameter that matches tgtTypeOf is
		/// read, and the others may be null.
		/// </summary>
		private void HistItemから作成(List<HistItem順番> 順番ClsLIst, Type tgtTypeOf, Table tbl, TableRowGroup tg, GroupMemo fm, InfoA fe, InfoB da, Grp grp, Person person)
		{
			List<Hist事前準備> list項目 = new List<Hist事前準備>();

			var list用語 = SettingInfo.GetInstance.AllTermsList; // 表示用語見るだけ使用可

			// 背景色を白→グレー→白→グレの繰り返しにしようとしたときに必要となる
			var 表示行数カウント = 0;
			for (int i = 0; i < 順番ClsLIst.Count; i++)
			{
				// ID→名称
				var 出力用Name = 順番ClsLIst[i].名称;
				// Names such as "分類210" are category fields; "分類500" is the one exception and is
				// handled as a plain property below. Here "分類210" becomes "Category210", the
				// record's integer "Category210ID" property is read, the matching category is
				// looked up in the static "Category210List" on CategoryLists, and the label comes
				// from the "Category210Content" app resource.
				if (出力用Name.StartsWith("分類") && 出力用Name != "分類500")
				{
					var 分類Name = 出力用Name.Replace("分類", "Category");
					string 分類Name_ID = 分類Name + "ID";
					string 分類Name_Catgory名 = 分類Name + "List";
					string 項目名 = App.Current.Resources[分類Name + "Content"].ToString();

					// レコード検索(Reflectionでpropety名をFixしたので、将来性悪い)
					int tgtValue = 0;
					if (tgtTypeOf == typeof(GroupMemo))
					{
						tgtValue = (int)typeof(GroupMemo).GetProperty(分類Name_ID).GetValue(fm);
					}
					else if (tgtTypeOf == typeof(InfoA))
					{
						tgtValue = (int)typeof(InfoA).GetProperty(分類Name_ID).GetValue(fe);
					}
					else if (tgtTypeOf == typeof(InfoB))
					{
						tgtValue = (int)typeof(InfoB).GetProperty(分類Name_ID).GetValue(da);
					}
					else if (tgtTypeOf == typeof(Grp))
					{
						tgtValue = (int)typeof(Grp).GetProperty(分類Name_ID).GetValue(grp);
					}
					else if (tgtTypeOf == typeof(Person))
					{
						tgtValue = (int)typeof(Person).GetProperty(分類Name_ID).GetValue(person);
					}

					var cateName = typeof(CategoryLists);
					PropertyInfo rfd_propertyInfo = cateName.GetProperty(分類Name_Catgory名);
					// If CategoryLists has no list property with that name, the item is skipped
					// without an error.
					if (rfd_propertyInfo != null)
					{
						// Passing cateName as the target has no effect because the property is
						// static.
						var value = rfd_propertyInfo.GetValue(cateName, null);
						IList objCategoryList = value as IList;

						// Names(ＩＤから名称を引く）
						var cate = GetCategory名称(分類Name, objCategoryList, tgtValue);

						list項目.Add(new Hist事前準備()
						{
							term = 順番ClsLIst[i].term,
							項目名 = 項目名,
							値 = cate.名称,
							大きさ = 順番ClsLIst[i].大きさ,
							文字色 = cate.文字色
						});
					}
				}
				else
				{
					// 通常プロパティ
					// Findする名称を決める
					string 項目名 = "";

					// "分類500" on InfoA or InfoB reads the 該当年 property, and its label comes from a
					// resource specific to that kind. Every other name is used directly as both
					// the resource key and the property name.
					if (出力用Name == "分類500" && tgtTypeOf == typeof(InfoA))
					{
						出力用Name = "該当年"; // InfoAでは
						項目名 = App.Current.Resources["情報A該当年"].ToString();
					}
					else if (出力用Name == "分類500" && tgtTypeOf == typeof(InfoB))
					{
						出力用Name = "該当年"; // InfoBでの該当年を作る
						項目名 = App.Current.Resources["情報B該当年"].ToString();
					}
					else
					{
						項目名 = App.Current.Resources[出力用Name].ToString();
					}


					// 値検索(Reflectionでpropety名をFixしたので、将来性悪い)
					object rfd_value = null;
					if (tgtTypeOf == typeof(GroupMemo))
					{
						rfd_value = typeof(GroupMemo).GetProperty(出力用Name).GetValue(fm);
					}
					else if (tgtTypeOf == typeof(InfoA))
					{
						rfd_value = typeof(InfoA).GetProperty(出力用Name).GetValue(fe);
					}
					else if (tgtTypeOf == typeof(InfoB))
					{
						rfd_value = typeof(InfoB).GetProperty(出力用Name).GetValue(da);
					}
					else if (tgtTypeOf == typeof(Grp))
					{
						rfd_value = typeof(Grp).GetProperty(出力用Name).GetValue(grp);
					}
					else if (tgtTypeOf == typeof(Person))
					{
						rfd_value = typeof(Person).GetProperty(出力用Name).GetValue(person);
					}

					string valueStr = "";
					switch (順番ClsLIst[i].表示書式)
					{
						// Numbers use the term's history format string when formatting is enabled.
						// Otherwise they get grouped digits, for example 1234567 becomes
						// "1,234,567". The value must be a decimal, and null gives an empty
						// string.
						case HistItem順番の表示書式.数値:

							if (rfd_value == null)
							{
								valueStr = "";
							}
							else
							{
								if (順番ClsLIst[i].term != null &&
									 	順番ClsLIst[i].term.TermExData != null &&
										順番ClsLIst[i].term.TermExData.IsAvailableHistoryFormatting)
								{
									valueStr = string.Format(順番ClsLIst[i].term.TermExData.StringFormat, (decimal)rfd_value);
								}
								else
								{
									valueStr = ((decimal)rfd_value).Normalize().ToString("#,0");
								} 
							}
							break;
						// Booleans are shown as はい or いいえ, and null is shown as empty.
						case HistItem順番の表示書式.チェック:
							if (rfd_value == null)
							{
								valueStr = "";
							}
							else if ((bool)rfd_value == true)
							{
								valueStr = "はい";
							}
							else if ((bool)rfd_value == false)
							{
								valueStr = "いいえ";
							}
							break;
						// Dates use the term's format string when history formatting is enabled
						// and the string is not empty. Otherwise they use the culture's short
						// date.
						case HistItem順番の表示書式.日付:
							if (rfd_value == null)
							{
								valueStr = "";
							}
							else 
							{ 
                                if (順番ClsLIst[i].term != null && 
									 順番ClsLIst[i].term.TermExData != null &&
									 順番ClsLIst[i].term.TermExData.IsAvailableHistoryFormatting)
                                {
									if (順番ClsLIst[i].term.TermExData.StringFormat == "")
                                    {
										valueStr = ((DateTime)rfd_value).ToShortDateString();
                                    }
									else
                                    {
										valueStr = string.Format(順番ClsLIst[i].term.TermExData.StringFormat, (DateTime)rfd_value);
									}
								}
								else
								{
									valueStr = ((DateTime)rfd_value).ToShortDateString();
								}
							}
							break;
						// Any other value is shown with ToString, and null becomes empty.
						default:   // 文字の場合
							valueStr = rfd_value == null ? "" : rfd_value.ToString();
							break;
					}

					list項目.Add(new Hist事前準備()
					{
						term = 順番ClsLIst[i].term,
						項目名 = 項目名,
						値 = valueStr,
						大きさ = 順番ClsLIst[i].大きさ
					});
				}
			}

			// ここから　テーブルへの入力
			// 大きさ==1の項目の次が大きさ1または3の項目なら、横に2つ並べて表示する
			// それ以外は1項目を1行で表示する
			var 列数 = list項目.Count;

			// 表示行数カウント counts rows drawn rather than items, so the background stripes stay regular
			// even when two items share a row. For example, sizes [1, 1, 2, 1] give three rows:
			// items 0 and 1 together in a white row, item 2 alone in a tinted row, and item 3
			// alone in a white row because it has no item after it.
			for (int i = 0; i < list項目.Count; 表示行数カウント++, i++)
			{
				var relsIdDA = list項目[i];

				// 幅が「１」で項目数がまだ残っている場合
				if (i + 1 < 列数 &&
					 (relsIdDA.大きさ == 1))
				{
					// An item of size 1 shares its row only if the next item has size 1 or 3. A
					// span of 0 keeps four separate cells. The extra i++ skips the item that has
					// just been drawn.
					if (list項目[i + 1].大きさ == 1 || list項目[i + 1].大きさ == 3)
					{
						var relsIdDA1 = list項目[i + 1];
						InsertContentToTable(tg, GetHeaderText(relsIdDA.項目名), relsIdDA.値, relsIdDA.文字色, relsIdDA.term,
											 GetHeaderText(relsIdDA1.項目名), relsIdDA1.値, relsIdDA1.文字色, relsIdDA1.term, 
											 0, GetWhiteOrColor_背景色(表示行数カウント, tgtTypeOf));
						i++;// 次のも表示したので、ここでカウントを追加
					}
					else
					{
						// An item drawn on its own row has its value span 3 columns, so it fills
						// the width after the label.
						InsertContentToTable(tg, GetHeaderText(relsIdDA.項目名), relsIdDA.値, relsIdDA.文字色, relsIdDA.term, 
											 "", "", "", null, 
											 3, GetWhiteOrColor_背景色(表示行数カウント, tgtTypeOf));
					}
				}
				else
				{
					InsertContentToTable(tg, GetHeaderText(relsIdDA.項目名), relsIdDA.値, relsIdDA.文字色, relsIdDA.term,
										"", "", "", null, 
										3, GetWhiteOrColor_背景色(表示行数カウント, tgtTypeOf));
				}
			} // for ENd

			// The body table is added after the header that the caller already inserted, which
			// keeps the header directly above it.
			tbl.RowGroups.Add(tg);
			this.HistDoc.Blocks.Add(tbl);

		} // HistItemを基に作成 section ENd


		/// <summary>
		/// Adds a four-column header table to HistDoc: the date, the name, the modifier text, and
		/// an edit button in a fixed 72-pixel column. An empty headerBackgroundColor gives the
		/// default grey. When the date is flagged as unset, the date is drawn in grey followed by
		/// an orange "[ 未設定 ]" mark.
		/// </summary>
		private void InsertHeader(string txt1, string txt2, string txt3, string TgtID, bool Is未設定, string headerBackgroundColor)
		{

			var headertable = new Table()
			{
				BorderThickness = new Thickness(1, 1, 1, 1),
				BorderBrush = borderColor,
				CellSpacing = 0,
				Margin = new Thickness(0) ,
				FontFamily = new FontFamily("Yu Gothic UI")
			};

			if (headerBackgroundColor == "")
			{
				headertable.Background = headerColor;
			}
			else
			{
				headertable.Background = (SolidColorBrush)(new BrushConverter()).ConvertFrom(headerBackgroundColor);
			}

			headertable.Columns.Add(new TableColumn() { Width = new GridLength(40, GridUnitType.Star) });
			headertable.Columns.Add(new TableColumn() { Width = new GridLength(30, GridUnitType.Star) });
			headertable.Columns.Add(new TableColumn() { Width = new GridLength(25, GridUnitType.Star) });
			headertable.Columns.Add(new TableColumn() { Width = new GridLength(72, GridUnitType.Pixel) });

			var headerGroup= new TableRowGroup();
			var headerRow = new TableRow();
			var headerCell = new TableCell()
			{
				FontWeight = FontWeights.Bold,
				FontSize = FontSizeHead,
				Padding = new Thickness(10, 5, 10, 5),
			};

			if (Is未設定 ==false)
			{ 
				headerCell.Blocks.Add(new Paragraph(new Run(txt1)));
			}
			else
            {
				var para未設定 = new Paragraph();
				para未設定.Foreground = 日付Color;
				para未設定.Inlines.Add(new Run(txt1));

				var span未設定 = new Span() { Foreground = 未設定Color,FontSize=14};
				span未設定.Inlines.Add("[ 未設定 ]");
				para未設定.Inlines.Add(span未設定);

				headerCell.Blocks.Add(para未設定);
			}
			headerRow.Cells.Add(headerCell);

			headerCell = new TableCell()
			{
				FontWeight = FontWeights.Bold,
				FontSize = FontSizeHead,
				Padding = new Thickness(10, 5, 10, 5)
			};
			headerCell.Blocks.Add(new Paragraph(new Run(txt2)));
			headerRow.Cells.Add(headerCell);

			// The modifier text is right-aligned, and its top padding is raised by Padding調整 so
			// that it lines up with the larger bold text.
			headerCell = new TableCell()
			{
				FontSize = SmallFontSize,
				Padding = new Thickness(10, 5 + Padding調整, 10, 5),
				Foreground = Brushes.Gray,
				TextAlignment = TextAlignment.Right,

			};

            // When the account name is hidden, an empty paragraph is still added, so the cell
            // keeps its layout.
            if (SettingInfo.GetInstance.IsShowAccName == true)
            {
                headerCell.Blocks.Add(new Paragraph(new Run(txt3)));
            }
            else
            {
                headerCell.Blocks.Add(new Paragraph(new Run("")));
            }
            headerRow.Cells.Add(headerCell);

			var para = new Paragraph();
			// The button carries the edit ID in CommandParameter, for EditBtnClick to read. An
			// empty ID makes the click do nothing.
			var btn = new Button()
			{

				CommandParameter = TgtID,
				Content = "編集",
				Padding = new Thickness(10, 5, 10, 5),
				BorderThickness = new Thickness(0),
				Background = Brushes.White,
				Foreground = Brushes.Gray,
			};

			btn.Click += EditBtnClick;
			btn.SetResourceReference(Button.StyleProperty, "normalButton");
			para.Inlines.Add(btn);

			headerCell = new TableCell()
			{
				FontWeight = FontWeights.Normal,
				FontSize = FontSize編集,
				Padding = new Thickness(10, 5 + Padding調整編集, 10, 5),
				TextAlignment = TextAlignment.Right
			};
			headerCell.Blocks.Add(para);
			headerRow.Cells.Add(headerCell);

			headerGroup.Rows.Add(headerRow);

			headertable.RowGroups.Add(headerGroup);

			HistDoc.Blocks.Add(headertable);

		}

		/// <summary>
		/// Adds a two-column header for a single group or person record: the name in a 70-star
		/// column and the modifier text in an auto-width column. It has no date and no edit button.
		/// </summary>
		private void InsertSingleHeader(string name, string updateDateAndName, string headerBackgroundColor)
		{
			var headerRow = new TableRow();
			var headertable = new Table()
			{
				BorderThickness = new Thickness(1, 1, 1, 1),
				BorderBrush = borderColor,
				CellSpacing = 0,
				Margin = new Thickness(0),
				FontFamily = new FontFamily("Yu Gothic UI")
			};

			if (headerBackgroundColor == "")
			{
				headertable.Background = headerColor;
			}
			else
			{
				headertable.Background = (SolidColorBrush)(new BrushConverter()).ConvertFrom(headerBackgroundColor);
			}
			headertable.Columns.Add(new TableColumn() { Width = new GridLength(70, GridUnitType.Star) });
            headertable.Columns.Add(new TableColumn() { Width = GridLength.Auto});

			var headerGroup = new TableRowGroup();
			var  headerCell = new TableCell()
			{
				FontWeight = FontWeights.Bold,
				FontSize = FontSizeHead,
				Padding = new Thickness(10, 5, 10, 5)
			};

			headerCell.Blocks.Add(new Paragraph(new Run(name)));
			headerRow.Cells.Add(headerCell);

			headerCell = new TableCell()
			{
				FontSize = SmallFontSize,
				Padding = new Thickness(10, 5 + Padding調整, 10, 5),
				Foreground = Brushes.Gray,
				TextAlignment = TextAlignment.Right
			};
            if (SettingInfo.GetInstance.IsShowAccName == true)
            {
                headerCell.Blocks.Add(new Paragraph(new Run(updateDateAndName)));
            }
            else
            {
                headerCell.Blocks.Add(new Paragraph(new Run("")));
            }
            headerRow.Cells.Add(headerCell);

			headerGroup.Rows.Add(headerRow);
			headertable.RowGroups.Add(headerGroup);

			HistDoc.Blocks.Add(headertable);
		}

		/// <summary>
		/// Adds one row to tg. A ColSpanNum of -1 leaves out the first label cell. A value above 0
		/// makes the first value cell span that many columns, and 0 keeps the default. The second
		/// label cell is added only if itemName2 is non-empty, and the second value cell only if
		/// content2 is non-empty. So a paired item with an empty value shows only its label.
		/// </summary>
		private void InsertContentToTable(TableRowGroup tg, string itemName, string content, string forgroundColor, Term term, 
										  string itemName2, string content2, string forgroundColor2, Term term2,
										  int ColSpanNum, SolidColorBrush rowColor)
		{

			var ContentRow = new TableRow();

			var ContentCell = new TableCell();
			if (ColSpanNum != -1)
			{
				ContentCell = new TableCell();
				// HeaderCellSet sets a right and bottom border, but the next line overrides it and
				// keeps only the right-hand divider.
				ContentCell = HeaderCellSet(itemName, ContentCell);
				ContentCell.BorderThickness = new Thickness(0, 0, 1, 0);
				ContentRow.Cells.Add(ContentCell);
			}

			ContentCell = new TableCell();
			if (ColSpanNum > 0)
			{
				ContentCell.ColumnSpan = ColSpanNum;
			}
			ContentCell.Padding = new Thickness(5, 6, 5, 0);
			var para = new Paragraph(GetContentRun(content, term));

            // Term formatting sets this cell's alignment, background, line height and foreground.
            // A line height of 0 means the inherited value is kept. The cell background is drawn
            // over the row's stripe colour.
            if (term != null && term.TermExData != null && term.TermExData.IsAvailableHistoryFormatting)
            {
				ContentCell.TextAlignment = term.TermExData.TextAlignment;
				ContentCell.Background = term.TermExData.BackgroundBrush;
				if (term.TermExData.LineHeight != 0)
                {
					ContentCell.LineHeight = term.TermExData.LineHeight;
                }
				ContentCell.Foreground = term.TermExData.ForgroundBrush;
            }

			// The explicit colour, which comes from a category, is applied after the term
			// formatting, so it overrides the term's foreground.
			if (forgroundColor !="")
			{ 
				ContentCell.Foreground = (SolidColorBrush)(new BrushConverter()).ConvertFrom(forgroundColor);
			} 

			ContentCell.Blocks.Add(para);
			ContentCell.BorderBrush = borderColor;
			ContentCell.BorderThickness = new Thickness(0, 0, 0, 0);


			ContentRow.Cells.Add(ContentCell);

			if (string.IsNullOrEmpty(itemName2)==false)
			{
				ContentCell = new TableCell();
				ContentCell = HeaderCellSet(itemName2, ContentCell);
				ContentCell.BorderBrush = borderColor;
				// The second label cell has borders on both sides, which separates it from the
				// values on either side.
				ContentCell.BorderThickness = new Thickness(1, 0, 1, 0);
				ContentRow.Cells.Add(ContentCell);
			}

			if (string.IsNullOrEmpty(content2) == false)
			{
				ContentCell = new TableCell();
				ContentCell.Padding = new Thickness(5, 6, 5, 0);
				para = new Paragraph(GetContentRun(content2, term2));

                if (term2 != null && term2.TermExData != null && term2.TermExData.IsAvailableHistoryFormatting)
                {
					ContentCell.TextAlignment = term2.TermExData.TextAlignment;
					ContentCell.Background = term2.TermExData.BackgroundBrush;
					if (term2.TermExData.LineHeight != 0)
					{
						ContentCell.LineHeight = term2.TermExData.LineHeight;
					}
					ContentCell.Foreground = term2.TermExData.ForgroundBrush;
				}

				if (forgroundColor2 != "")
				{
					ContentCell.Foreground = (SolidColorBrush)(new BrushConverter()).ConvertFrom(forgroundColor2);
				}

				ContentCell.Blocks.Add(para);
				ContentCell.BorderBrush = borderColor;
				ContentCell.BorderThickness = new Thickness(0, 0, 0, 0);
				ContentRow.Cells.Add(ContentCell);
			}

			// The stripe colour is set on the row, so cells without their own background show it.
			ContentRow.Background = rowColor;
			tg.Rows.Add(ContentRow);
		}

		/// <summary>
		/// Returns a plain Run unless the term enables history formatting. In that case it applies
		/// the term's font family, its size if that is not 0, and bold.
		/// </summary>
		private Run GetContentRun(string content, Term term)
		{
			if (term== null ||
				term.TermExData == null ||
				term.TermExData.IsAvailableHistoryFormatting == false)
            {
				return new Run(content);
			}

			Run run = new Run(content);

            if (term.TermExData.FontFamily != null)
            {
				run.FontFamily = term.TermExData.FontFamily;
			}

			if (term.TermExData.FontSizeHistory != 0)
            {
				run.FontSize = term.TermExData.FontSizeHistory;
            }

			if (term.TermExData.IsBold)
            {
				run.FontWeight = FontWeights.Bold;
			}

			return run;
		}

		/// <summary>
		/// Modifies the cell it is given and returns that same cell. It adds the label paragraph
		/// and sets bold, centred, small-font styling.
		/// </summary>
		private TableCell HeaderCellSet(string itemName, TableCell cell)
		{
			cell.Blocks.Add(new Paragraph(new Run(itemName)));
			cell.BorderBrush = this.borderColor;
			cell.BorderThickness = new Thickness(0, 0, 1, 1);
			cell.FontWeight = FontWeights.Bold;
			cell.TextAlignment = TextAlignment.Center;
			cell.Padding = new Thickness(005, 8, 5, 0);
			cell.FontSize = FontSize項目名;
			return cell;
		}

		private string GetHeaderText(string ItemName)
		{
			if (ItemName.Length == 2)
				return ItemName.Left(1) + "　" + ItemName.Right(1);

			if (ItemName.Length == 3)
				return ItemName.Left(1) + " " + ItemName.Mid(2, 1) + " " + ItemName.Right(1);

			return ItemName;
		}

		/// <summary>
		/// Decodes an ID such as "InfoA12,5" into the kind prefix with the record ID 12 and the
		/// group ID 5. It then opens the matching edit window without blocking. The IDs built in
		/// this class always contain a comma, so splitID[1] exists. A group ID that fails to parse
		/// becomes 0.
		/// </summary>
		private void EditBtnClick(object sender, RoutedEventArgs e)
		{
			var idList = ((Button)sender).CommandParameter.ToString();

			if (string.IsNullOrEmpty(idList)) return;

			// InfoAはtgtID  + ","+ GroupID
			string[] splitID = idList.Split(',');
			string tgtID = splitID[0];

			// 編集の登録時、団体詳細へ移動するための用意
			int.TryParse(splitID[1], out int 移動先GroupId);

			// InfoAのリストはFirstとしておく。
			// ここから文字列切りだし
			if (tgtID.StartsWith("InfoA"))
			{
				// The number after the prefix is the record ID. If that text does not parse as a
				// number, nothing opens.
				if (int.TryParse(tgtID.Substring("InfoA".Length), out int cnterID))
				{ 
					Term種類 tgtTerm種類 = Term種類.情報A用語;
					// ShowWindowCls picks the layout for the term kind. The result is then cast to
					// the concrete window type.
					var win = (InfoAWindow)(new ShowWindowCls() { tgtTerm種類 = tgtTerm種類 }).SelectLayoutAndNewWindow();

                    if (SettingInfo.GetInstance.Is編集時家詳細移動)
                    {
						// When the setting is on and the list is showing on Home, the app moves to
						// that group's detail page before the window opens.
						if (this.pageFamilyOrHome.GetType() == typeof(Home))
						{
							FamilyDetailへ移動(移動先GroupId);
						}
					}
					win.parenetWindow = parenetMainWindow;
					// This is assigned after the navigation step, because FamilyDetailへ移動 receives
					// pageFamilyOrHome by ref. The window therefore gets whatever page that call
					// leaves in the field.
					win.page呼び出し元 = pageFamilyOrHome;
					win.CurrentID = cnterID;
					win.Show();
				}
			}

			// GroupMemoのリストはFirstとしておく
			if (tgtID.StartsWith("GroupMemo"))
			{
				if (int.TryParse(tgtID.Substring("GroupMemo".Length), out int cnterID))
				{
					Term種類 tgtTerm種類 = Term種類.団体履歴用語;
					var win = (GroupMemoWindow)(new ShowWindowCls() { tgtTerm種類 = tgtTerm種類 }).SelectLayoutAndNewWindow();

                    if (SettingInfo.GetInstance.Is編集時家詳細移動)
                    {
						if (this.pageFamilyOrHome.GetType() == typeof(Home))
						{
							FamilyDetailへ移動(移動先GroupId);
						}
					}
					win.parenetWindow = parenetMainWindow;
					win.pageGroupOrHome = pageFamilyOrHome;
					win.CurrentID = cnterID;
					win.Show();
				}
			}

			// InfoBのリストはFirstとしておく
			if (tgtID.StartsWith("InfoB"))
			{
				if (int.TryParse(tgtID.Substring("InfoB".Length), out int cnterID))
				{
					Term種類 tgtTerm種類 = Term種類.情報B用語;
					var win = (InfoBWindow)(new ShowWindowCls() { tgtTerm種類 = tgtTerm種類 }).SelectLayoutAndNewWindow();

                    if (SettingInfo.GetInstance.Is編集時家詳細移動)
                    {
						if (pageFamilyOrHome.GetType() == typeof(Home))
                        {
							FamilyDetailへ移動(移動先GroupId);
						}
					}

					win.parenetWindow = parenetMainWindow;
					win.pageGroupOrHome = pageFamilyOrHome;
					win.CurrentID = cnterID;
					win.Show();
				}
			}
		}

		/// <summary>
		/// Does nothing if a GroupDetail is already showing. Otherwise it shows the group detail
		/// page and then displays the one group. pageFamilyOrHome is passed by ref, so the main
		/// window can set the page that this class uses from then on.
		/// </summary>
		private void FamilyDetailへ移動(int 移動先GroupId)
        {
			if (pageFamilyOrHome.GetType() != typeof(GroupDetail))
			{
				this.parenetMainWindow.Show団体詳細Page();
				this.parenetMainWindow.FamilyDetailを1つ表示(移動先GroupId, ref pageFamilyOrHome);
			}
		}
	}
}
