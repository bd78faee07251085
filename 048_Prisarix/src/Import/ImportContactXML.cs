/*
 * Imports contacts from a ContactXML file into the database, optionally pairing each record with a
 * row from a CSV file when the target is fudemame. ImportData drives the flow: SetFilePaths asks
 * the user for the files, LoadDataXML fills the shared info field and LoadDataCSV fills csvInfo.
 * Each XML item is then turned into a group with its persons and memos, which helper classes add
 * to the shared context. For fudemame-created XML, categories are collected and saved first, and
 * the people are saved by one SaveChanges at the end. Failures return false, most after showing a
 * message dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Prisarix.Import
{
	partial class ImportContactXML
	{
		enum ContactXMLCreatorType
		{
			none,
			fudemame
		}

		private string FilePath { get; set; }
		private string FilePathCSV { get; set; }
		public ImportTargetType ImportTarget { get; set; }
		private ContactXMLCreatorType ContactXMLCreator { get; set; }

		// 筆まめの場合には、xml内のレコードの順番がデータベースと一致しない
		// csvファイルで一致する
		private List<FudemameItem> csvInfo = new List<FudemameItem>();

		public ImportContactXML()
		{
		}

		#region import

		/// <summary>
		/// Replaces the shared info field only when deserialization succeeds; on any read or parse
		/// error the message is shown and info keeps its previous value.
		/// </summary>
		public bool LoadDataXML()
		{
			try
			{
				XmlSerializer _xs = new XmlSerializer(typeof(ContactXML));
				using (StreamReader sr = new StreamReader(this.FilePath, new UTF8Encoding(false)))
				{
					info = (ContactXML)_xs.Deserialize(sr);
				}
			}
			catch (Exception e)
			{
				MessageEx.ShowDialog("XMLファイルを読み込む時にエラーが発生しました。", e.Message, MessageBoxButton.OK, MessageBoxImage.Error, null);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Replaces csvInfo with the rows ImportFudemame parses from FilePathCSV; on error csvInfo
		/// is left unchanged and false is returned.
		/// </summary>
		public bool LoadDataCSV()
		{
			try
			{
				ImportFudemame _if = new ImportFudemame();
				this.csvInfo = _if.LoadData(this.FilePathCSV);
			}
			catch (Exception e)
			{
				MessageEx.ShowDialog("CSVファイルを読み込む時にエラーが発生しました。", e.Message, MessageBoxButton.OK, MessageBoxImage.Error, null);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Asks for the XML file, then for the CSV file only when ImportTarget is fudemame, so
		/// ImportTarget must be set before calling. Cancelling either dialog or picking a locked
		/// file returns false.
		/// </summary>
		public bool SetFilePaths()
		{
			var db = new OpenFileDialog();

			db.Title = "ContactXMLのファイルを選択して下さい。";
			if (db.InitialDirectory == null)
			{
				db.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}
			// 拡張子だけで絞るのはやめました。
			// ・日本人はどうせ拡張子を見ない。
			// ・XMLは、ファンクションキーのデータを増やせない
			//		→ Filter 設定する場合、CSVだけ追加するのはちょっとおかしい
			db.Filter = "すべてのファイル|*.*|XML ファイル|*.xml";
			// FilterIndex is 1-based, so 2 preselects the XML entry rather than all files.
			db.FilterIndex = 2;

			var ret = db.ShowDialog();

			// Process open file dialog box results
			if (ret != true)
			{
				// ユーザーが何もせずにダイアログを閉じた場合
				return false;
			}

			FilePath = db.FileName;
			db.InitialDirectory = System.IO.Directory.GetCurrentDirectory();

			// ファイルがロックされていないかをチェック
			if (Utils.IsFileLocked(FilePath))
			{
				MessageEx.ShowDialog("ファイルがロックされています。他のアプリケーションで使用されているようです。", MessageBoxButton.OK, MessageBoxImage.Warning, null);
				return false;
			}

			if (ImportTarget == ImportTargetType.fudemame)
			{
				var dc = new OpenFileDialog();

				dc.Title = "CSVファイルを選択して下さい。";
				if (dc.InitialDirectory == null)
				{
					dc.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				}
				// 拡張子だけで絞るのはやめました。
				// ・日本人はどうせ拡張子を見ない。
				// ・XMLは、ファンクションキーのデータを増やせない
				//		→ Filter 設定する場合、CSVだけ追加するのはちょっとおかしい
				dc.Filter = "すべてのファイル|*.*|CSV ファイル|*.csv";
				dc.FilterIndex = 2;

				ret = dc.ShowDialog();

				// Process open file dialog box results
				if (ret != true)
				{
					// ユーザーが何もせずにダイアログを閉じた場合
					return false;
				}

				this.FilePathCSV = dc.FileName;
				dc.InitialDirectory = System.IO.Directory.GetCurrentDirectory();

				// ファイルがロックされていないかをチェック
				if (Utils.IsFileLocked(this.FilePathCSV))
				{
					MessageEx.ShowDialog("ファイルがロックされています。他のアプリケーションで使用されているようです。", MessageBoxButton.OK, MessageBoxImage.Warning, null);
					return false;
				}
			}

			return true;
		}

		PrisarixEntities context = PrisarixEntities.Create();

		ContactXML info = new ContactXML();

		public bool ImportData(ImportTargetType tgt)
		{
			// SetFilePaths reads ImportTarget, so it is stored before the dialogs open.
			ImportTarget = tgt;

			if (SetFilePaths() == false)
			{
				return false;
			}

			if (LoadDataXML() == false)
			{
				return false;
			}

			// An empty or malformed document that deserializes without ContactXMLItem ends the
			// import silently.
			if ((info == null) || (info.ContactXMLItem == null))
			{
				return false;
			}

			if (ImportTarget == ImportTargetType.fudemame)
			{
				if (LoadDataCSV() == false)
				{
					return false;
				}

				int xmlCnt = info.ContactXMLItem.Count();
				int csvCnt = this.csvInfo.Count();
				// A CSV with zero rows skips this check. For example, 10 XML items and 0 CSV rows
				// pass, and each item then gets a null CSV row at the AddGroupItem call.
				if ((csvCnt != 0) && (xmlCnt != csvCnt))
				{
					// 確認結果
					// ・生年月日が「平成」の場合 ⇒ 絶対に数が合わない
					// ・生年月日に設定されていない場合　⇒　合う。
					// ⇒　完全対応はやらない。
					MessageEx.ShowDialog("筆まめのデータのインポートに利用する、xmlとcsvのレコード数が一致しませんでした。",
						"xmlファイルのレコード数：" + xmlCnt + "\r\n" +
						"CSVファイルのレコード数" + csvCnt, MessageBoxButton.OK, MessageBoxImage.Error, null);

					return false;
				}
			}
			else
			{
				// Clears any rows from an earlier fudemame import so they are not paired with this
				// file's items.
				this.csvInfo = new List<FudemameItem>();
			}

			var dtn = Utils.GetDateTimeNowShort();

			// The wait cursor must be reset on every later exit: the category error path does it
			// directly and the final save does it in finally.
			Mouse.OverrideCursor = Cursors.Wait;

			//選択可能な値の更新
			if ((info.creator + "").Contains("fudemame"))
			{
				ContactXMLCreator = ContactXMLCreatorType.fudemame;

				// カテゴリー
				List<string> csX_Category = info.ContactXMLItem.Select(x => x.Extension.Where(y => y.name == "X-Category").FirstOrDefault()?.Value?.ToString()).Distinct().ToList();
				csX_Category.Remove(null);
				AddNewItem(csX_Category, "Category000");

				List<string> csX_Relation1 = info.ContactXMLItem.Select(x => x.Extension.Where(y => y.name == "X-Relation1").FirstOrDefault()?.Value?.ToString()).Distinct().ToList();
				List<string> csX_Relation2 = info.ContactXMLItem.Select(x => x.Extension.Where(y => y.name == "X-Relation2").FirstOrDefault()?.Value?.ToString()).Distinct().ToList();
				List<string> csX_Relation3 = info.ContactXMLItem.Select(x => x.Extension.Where(y => y.name == "X-Relation3").FirstOrDefault()?.Value?.ToString()).Distinct().ToList();
				List<string> csX_Relation4 = info.ContactXMLItem.Select(x => x.Extension.Where(y => y.name == "X-Relation4").FirstOrDefault()?.Value?.ToString()).Distinct().ToList();
				List<string> csX_Relation5 = info.ContactXMLItem.Select(x => x.Extension.Where(y => y.name == "X-Relation5").FirstOrDefault()?.Value?.ToString()).Distinct().ToList();
				// Values from X-Relation1 to X-Relation5 are merged and de-duplicated across all
				// five fields before the single null is removed.
				List<string> csShorCategoryName = new List<string>();
				csShorCategoryName.AddRange(csX_Relation1);
				csShorCategoryName.AddRange(csX_Relation2);
				csShorCategoryName.AddRange(csX_Relation3);
				csShorCategoryName.AddRange(csX_Relation4);
				csShorCategoryName.AddRange(csX_Relation5);
				csShorCategoryName = csShorCategoryName.Distinct().ToList();
				csShorCategoryName.Remove(null);
				// ⇒　筆まめでは、短い名前は表示しない。
				AddNewItem(csShorCategoryName, "Category100");

				// Categories are committed here, separately from the people, so a failure in the
				// final save does not roll them back.
				try
				{
					context.SaveChanges();
					CategorySettings更新();
				}
				catch (Exception e)
				{
					MessageEx.ShowDialog("カテゴリーを保存しようとした時に、エラーが発生しました。", e.Message, MessageBoxButton.OK, MessageBoxImage.Error, null);
					Mouse.OverrideCursor = null;
					return false;
				}

			}

			// Next display order after the existing people. An empty table starts at 1; if the
			// largest order is 7, the first imported person gets 8, and each added person
			// increments it.
			int ord = context.People.Count() == 0 ? 1 : context.People.Max(x => x.順番) + 1;
			int dataCnt = 0;
			foreach (var sx in info.ContactXMLItem)
			{
				var lx = new List<ImportGroupPerson>();
				var mx = new List<ImportGroupMemo>();

				// importGroupPerson => 属する人達が何人居るか、その人達が保管されている。
				ImportGroupPerson wip = null;
				if (ImportTarget == ImportTargetType.fudemame)
				{
					// dataCnt pairs each XML item with the CSV row at the same position; when the
					// CSV has fewer rows, the item gets null.
					wip = AddGroupItem(dtn, sx, dataCnt < this.csvInfo.Count ? this.csvInfo[dataCnt] : null, ref lx, ref mx);
				}
				else if (ImportTarget == ImportTargetType.fudegurume)
				{
					wip = AddGroupItemFudegurume(dtn, sx, ref lx, ref mx);
				}
				else
				{
					wip = AddGroupItem(dtn, sx, null, ref lx, ref mx);
				}

				// The group is added first so that each person and memo below can be attached to
				// it.
				Grp grp = AddContextOnImportGroupPerson.AddGroupItem(dtn, wip, context);

				foreach (ImportGroupPerson px in lx)
				{
					AddContextOnImportGroupPerson.AddPersonItem(dtn, px, ord, grp, context);
					ord++;
				}

				foreach (ImportGroupMemo mx1 in mx)
				{
					AddContextOnImportGroupMemo.AddGroupMemoItemWithGrpFromContaxtXML(dtn, mx1, grp, context);
				}

				dataCnt++;
			}

			// All people and memos from the loop are written in this one call. The finally block
			// resets the cursor whether or not the save succeeds.
			try
			{
				context.SaveChanges();
			}
			catch (Exception e)
			{
				MessageEx.ShowDialog("データベースに読み込んだデータを保存しようとした時に、エラーが発生しました。", e.Message, MessageBoxButton.OK, MessageBoxImage.Error, null);
				return false;
			}
			finally
			{
				Mouse.OverrideCursor = null;
			}

			return true;
		}
		#endregion
	}
}
