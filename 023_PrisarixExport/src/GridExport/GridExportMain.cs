/*
 * Exports a FlexGrid to a file the user chooses, and starts as soon as the object is built. The
 * constructor captures the model's Table, whose Title names the sheet, and then calls GridExport.
 * GridExport asks for a path and picks a GrapeCity save format from the file extension. Because
 * GridExport is async void, the constructor returns once the first await starts. Save failures are
 * reported in an error dialog rather than thrown to the caller.
 */
using C1.WPF.Grid;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Microsoft.Win32;
using System;
using System.IO;
using Prisarix.Utilities;

namespace Prisarix.Export.GridExport {
	public class GridExportMain {
		/// <summary>
		/// テーブル
		/// </summary>
		public Table Table {
			get; set;
		}
		/// <summary>
		/// メインモデル
		/// </summary>
		public IInfoGridModel InfoGridModel {
			get; set;
		}
		/// <summary>
		/// FlexGrid
		/// </summary>
		private FlexGrid TgtGrid {
			get;
		}
 
		public GridExportMain(IInfoGridModel infoGridModel,FlexGrid flexGrid) {
			InfoGridModel = infoGridModel;
			Table = InfoGridModel.Table;
			TgtGrid = flexGrid;
			GridExport();
		}
		/// <summary>
		/// グリッドエクスポート
		/// </summary>
		private async void GridExport() {
			var ofd = new SaveFileDialog {
				DefaultExt = ".xlsx",
				Filter = "Excel (*.xlsx;*.xlsm)|*.xlsx;*.xlsm|CSV (*.csv)|*.csv" +
									"|HTML (*.htm;*.html)|*.htm;*.html|PDF (*.pdf)|*.pdf"
			};
			// ShowDialog returns a nullable bool, so both cancel (false) and null end the export
			// without writing anything.
			if (ofd.ShowDialog() != true) {
				return;
			}

			// Lowercasing lets a name such as Report.XLSX match the .xlsx case.
			var ext = Path.GetExtension(ofd.SafeFileName).ToLower();
			GridHeadersVisibility headersVisibility = GridHeadersVisibility.Column;
			GridRowColRanges tgtColRanges = new("");
			GridRowColRanges tgtRowRanges = new("0", GridRowColRangesOptions.IsVisible);
			var condiionalFormat = false;
			var isExportSelection = true;
			var preview = false;
			// An empty or null title falls back to Sheet1; otherwise the title is passed through
			// Left(31), which matches Excel's 31-character limit for sheet names.
			var sheetName = string.IsNullOrEmpty(Table.Title) ? "Sheet1" : Table.Title.Left(31);
			try {
				switch (ext) {
					case ".csv":
						await TgtGrid.SaveAsync(ofd.FileName, sheetName, GrapeCity.Documents.Excel.SaveFileFormat.Csv, tgtColRanges, tgtRowRanges, headersVisibility, condiionalFormat, isExportSelection, preview);
						break;
					case ".htm":
					case ".html":
						await TgtGrid.SaveAsync(ofd.FileName, sheetName, GrapeCity.Documents.Excel.SaveFileFormat.Html, tgtColRanges, tgtRowRanges, headersVisibility, condiionalFormat, isExportSelection, preview);
						break;
					case ".pdf":
						await TgtGrid.SaveAsync(ofd.FileName, sheetName, GrapeCity.Documents.Excel.SaveFileFormat.Pdf, tgtColRanges, tgtRowRanges, headersVisibility, condiionalFormat, isExportSelection, preview);
						break;
					case ".xlsx":
						await TgtGrid.SaveAsync(ofd.FileName, sheetName, GrapeCity.Documents.Excel.SaveFileFormat.Xlsx, tgtColRanges, tgtRowRanges, headersVisibility, condiionalFormat, isExportSelection, preview);
						break;
					case ".xlsm":
						await TgtGrid.SaveAsync(ofd.FileName, sheetName, GrapeCity.Documents.Excel.SaveFileFormat.Xlsm, tgtColRanges, tgtRowRanges, headersVisibility, condiionalFormat, isExportSelection, preview);
						break;
					// Reached when the typed name has another extension, for example .txt; the
					// user sees an error and nothing is saved.
					default:
						MessageEx.ShowErrorDialog("このファイルタイプは、利用できません。");
						return;
				}
			}
			catch (Exception ex) {
				MessageEx.ShowErrorDialog("エラーが発生しました。",ex.ToString());
			}

		}
	}
}
