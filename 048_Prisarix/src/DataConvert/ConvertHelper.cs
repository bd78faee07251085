	/*
	 * Exports groups of records to PDF files, one file per group. For each group it builds a WPF
	 * FlowDocument from the group page, one page per person and an optional history section,
	 * paginates it into XPS in memory, and converts that XPS to PDF at A4 and/or A5 size. Start
	 * chooses the root folder from the settings, prepares the A4/A5 subfolders, and hands off to
	 * SaveFilesOnGrpList. That loop updates the progress properties, which raise PropertyChanged
	 * for the bound view, and pumps the dispatcher after each group so a Cancel or Close click can
	 * set the flag that stops it. The constructor publishes the instance as Current, and GroupList
	 * must be set before Start.
	 */
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;
	using System.Linq;
	using System.Printing;
	using System.Reactive.Disposables;
	using System.Runtime.CompilerServices;
	using System.Windows;
	using System.Windows.Documents;
	using System.Windows.Input;
	using System.Windows.Markup;
	using System.Windows.Threading;
	using System.Xml;
	using C1.WPF.Excel;
	using Prisarix.Utility;
	using PdfSharp.Xps;

	#nullable enable

	namespace Prisarix.DataConvert
	{
		internal class ConvertHelper : INotifyPropertyChanged, IDisposable
		{
			/// <summary>
			/// Set by Cancel and Close and cleared at the start of each run. SaveFilesOnGrpList
			/// checks it after each group, and a click can only set it while the loop is running
			/// because DoEvents lets queued input run.
			/// </summary>
			private bool escPressed;

			private int _tgtFilesCount;
			/// <summary>
			/// Total number of groups to export. Only SavetgtGrpsAsPDF sets it; the user-folder
			/// path leaves it at its previous value.
			/// </summary>
			public int TgtFilesCount
			{
				get
				{
					return _tgtFilesCount;
				}
				set
				{
					_tgtFilesCount = value;
					this.OnPropertyChanged();
				}
			}

			private int _processingCount;
			/// <summary>
			/// Reset to 0 per run and incremented before each save, so it counts groups attempted,
			/// failed ones included.
			/// </summary>
			public int ProcessingCount
			{
				get
				{
					return _processingCount;
				}
				set
				{
					_processingCount = value;
					this.OnPropertyChanged();
				}
			}

			private string ?_processingFile;
			public string ?ProcessingFile
			{
				get
				{
					return _processingFile;
				}
				set
				{
					_processingFile = value;
					this.OnPropertyChanged();
				}
			}

			private bool _isDeleteSameIDFile;
			public bool IsDeleteSameIDFile
			{
				get
				{
					return _isDeleteSameIDFile;
				}
				set
				{
					_isDeleteSameIDFile = value;
					this.OnPropertyChanged();
				}
			}

			private string ?_log;
			/// <summary>
			/// Each append builds a new string ending in CRLF and raises PropertyChanged, so the
			/// bound view always receives the whole text.
			/// </summary>
			public string ?Log
			{
				get
				{
					return _log;
				}
				set
				{
					_log = value;
					this.OnPropertyChanged();
				}
			}
			/// <summary>
			/// Read with the null-forgiving operator in Start, so it must be assigned before Start
			/// runs.
			/// </summary>
			public List<Grp>?  GroupList { get; set;}

			private CompositeDisposable Disposable { get; } = new CompositeDisposable();

			public ConvertHelper()
			{
				this.TgtFilesCount = 0;
				this.ProcessingCount = 0;
				this.ProcessingFile = "";
				this.IsDeleteSameIDFile = false;
				this.Log = "";
				// The most recently constructed helper replaces any earlier one as Current, which
				// ConvertViewModel reads once in its constructor.
				ConvertHelper.Current = this;
			}
			public static ConvertHelper Current { get; set; }

			public void ShowView()
			{
				var view = new ConvertView();

				view.ShowDialog();
			}

			
			/// <summary>
			/// 起動処理
			/// </summary>
			public void Start()
			{

				// Both branches reset the cancel flag, show the wait cursor and log completion;
				// they differ in root folder and subfolder preparation.
				if (SettingInfo.GetInstance.IsExportToUserFolder)
				{
					SavetgtGrpsAsPDFIntoUserFolser(GroupList!);
				}
				else
				{
					this.SavetgtGrpsAsPDF(this.GroupList!);
				}
				return;

			}

			/// <summary>
			/// 取消処理
			/// </summary>
			public void Cancel()
			{
				// Only raises the flag; the group being written finishes, and the loop stops after
				// it.
				this.escPressed = true;
			}

			/// <summary>
			/// 保存フォルダを開く処理
			/// </summary>
			public void OpenFolder()
			{
				string folderPath;
				// Resolves the folder the same way the export does; in user-folder mode it opens
				// the root, not the per-group folder that ConfirmUserFolderOnGrpItem returns.
				if (SettingInfo.GetInstance.IsExportToUserFolder)
				{
					folderPath = SettingInfo.GetInstance.UserFolderPath;
				}
				else
				{
					 folderPath = SettingInfo.GetInstance.ConvertFolderPath;
					if (!string.IsNullOrEmpty(SettingInfo.GetInstance.ConvertFolderAppended))
					{
						folderPath = Path.Combine(folderPath, SettingInfo.GetInstance.ConvertFolderAppended);
					}
				}

				System.Diagnostics.Process.Start("EXPLORER.EXE",folderPath);
			}

			/// <summary>
			/// 取消処理
			/// </summary>
			public void Close()
			{
				this.escPressed = true;
			}

			/// <summary>
			/// PDF生成
			/// </summary>
			/// <param name="pdfPath"></param>
			/// <param name="controlList"></param>
			/// <param name="histFlowList"></param>
			public static void SaveAsPDF_DELETE(string pdfPath, List<object>? controlList, List<FlowDocument>? histFlowList)
			{
				var doc = new FlowDocument
				{
					PagePadding = new Thickness(0),
					ColumnWidth = 700,
				};

				if (controlList != null)
				{
					foreach (var c in controlList)
					{
						// Tags are cleared on the live control tree, not a copy, so whatever
						// objects they held are not written into the XAML.
						var xamlString = NullOutAllTagValuesAndSerializeXaml((FrameworkElement)c);

						// Wrapping the serialized element in a BlockUIContainer with the
						// presentation namespace makes XamlReader return a new block holding a
						// copy of the control, rather than moving the original control into the
						// document.
						BlockUIContainer fromXAMLBlockContainer = (BlockUIContainer)XamlReader.Load(XmlReader.Create(new StringReader("<BlockUIContainer xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\">" + xamlString + "</BlockUIContainer>")));
						doc.Blocks.Add(fromXAMLBlockContainer);
					}
				}

				if (histFlowList != null)
				{
					// An empty Section with BreakPageBefore makes the following blocks start on a
					// new page.
					var section = new Section();
					section.BreakPageBefore = true;
					doc.Blocks.Add(section);

					foreach (var h in histFlowList)
					{
						// ToList snapshots the source blocks before they are handed to doc.
						var blocks = h.Blocks.ToList();
						doc.Blocks.AddRange(blocks);
					}
				}

				using (var stream = new MemoryStream())
				{
					// The document is paginated to XPS in memory first, then the XPS stream is
					// converted to PDF by PdfSharp.Xps.
					DocumentPaginatorWrapper.SaveAsXPS(doc, stream, new Size(794, 1123), new Size(56, 56));		// Size(794, 1123)でA4	Size(397, 794)でA5

					using (var destinationStream = new FileStream(pdfPath, FileMode.Create))
					{
						XpsConverter.Convert(stream, destinationStream, true);
					}
				}
			}
			/// <summary>
			/// グループリストからPDFを出力する
			/// </summary>
			/// <param name="grpList"></param>
			public void SavetgtGrpsAsPDF(List<Grp> grpList   )
			{
				var folderPath = SettingInfo.GetInstance.ConvertFolderPath;
				// Without a configured folder a dialog is shown and nothing is exported.
				if (string.IsNullOrEmpty(folderPath))
				{
					MessageEx.ShowDialog("PDF出力のフォルダが設定されていません。",MessageBoxButton.OK, MessageBoxImage.Hand, null);
					return;
				}

				try
				{
					// A failure creating the appended subfolder shows the exception message and
					// aborts before any file is written.
					if (!string.IsNullOrEmpty(SettingInfo.GetInstance.ConvertFolderAppended))
					{
						folderPath = Path.Combine(folderPath, SettingInfo.GetInstance.ConvertFolderAppended);
						DirectoryUtils.SafeCreateDirectory(folderPath);
					}
				}
				catch (Exception ex)
				{
					MessageEx.ShowDialog("追加フォルダ名で、フォルダを作成できませんでした。", ex.Message, MessageBoxButton.OK, MessageBoxImage.Hand, null);
					return;
				}
				// Cleared here so a Cancel from an earlier run does not stop this one immediately.
				this.escPressed = false;
				/// PDF出力開始
				this.TgtFilesCount = grpList.Count();


				Mouse.OverrideCursor = Cursors.Wait;
				try
				{
					// SaveAsPDF opens its FileStream in folder/A4 or folder/A5, and FileStream
					// does not create missing directories, so the subfolders must exist first.
					if (SettingInfo.GetInstance.IsConvertA4PDF)
					{
						DirectoryUtils.SafeCreateDirectory(Path.Combine(folderPath, "A4"));
					}
					if (SettingInfo.GetInstance.IsConvertA5PDF)
					{
						DirectoryUtils.SafeCreateDirectory(Path.Combine(folderPath, "A5"));
					}
				}
				catch (Exception)
				{
					MessageBox.Show("設定で、PDF出力用フォルダを指定して下さい。");
					this.Log += "設定で、PDF出力用フォルダを指定して下さい。\r\n";
					Mouse.OverrideCursor = null;
					return;
				}

				SaveFilesOnGrpList(grpList, folderPath);
				this.Log += "終了しました。\r\n";
				Mouse.OverrideCursor = null;
			}
		/// <summary>
		/// Here the A4/A5 subfolders are created per group inside SaveFilesOnGrpList, because each
		/// group can resolve to its own folder.
		/// </summary>
		private void SavetgtGrpsAsPDFIntoUserFolser(List<Grp> grpList)
		{
			var folder2 = SettingInfo.GetInstance.UserFolderPath;
			if (string.IsNullOrEmpty(folder2))
			{
				MessageEx.ShowDialog("ユーザーフォルダが設定されていません。", MessageBoxButton.OK, MessageBoxImage.Hand, null);
				return;
			}


			this.escPressed = false;
			Mouse.OverrideCursor = Cursors.Wait;

			SaveFilesOnGrpList(grpList, folder2);
			this.Log += "終了しました。\r\n";
			Mouse.OverrideCursor = null;
		}

		/// <summary>
		/// グループのリストのファイルを保存する
		/// </summary>
		/// <param name="grpList"></param>
		/// <param name="folder2"></param>
		private void SaveFilesOnGrpList(List<Grp> grpList, string folder2)
		{
			this.ProcessingCount = 0;
			// In convert-folder mode this stays the root for every group.
			var folder3 = folder2;
			foreach (var grp in grpList)
			{
				if (SettingInfo.GetInstance.IsExportToUserFolder)
				{
					// Creation errors for the per-group subfolders are swallowed; a missing folder
					// then shows up as a "保存失敗" log line when the save fails.
					folder3 =Utils.ConfirmUserFolderOnGrpItem(grp, folder2);

					try
					{
						if (SettingInfo.GetInstance.IsConvertA4PDF)
						{
							DirectoryUtils.SafeCreateDirectory(Path.Combine(folder3, "A4"));
						}
						if (SettingInfo.GetInstance.IsConvertA5PDF)
						{
							DirectoryUtils.SafeCreateDirectory(Path.Combine(folder3, "A5"));
						}
					}
					catch (Exception )
					{
					}

				}

				ProcessingCount++;
				// Worked example with No 12 and ID 5: name X and group Y give "12 X （Y） 5.pdf";
				// only Y gives "12 Y 5.pdf"; neither gives "12 5.pdf"; full-width parentheses are
				// used.
				string fileName = grp.No + ((grp.代表姓名 != "") ? " " + grp.代表姓名 : "") +
					((grp.代表姓名 == "" && grp.団体名 != "") ? " " + grp.団体名 : "") +
					((grp.代表姓名 != "" && grp.団体名 != "") ? " （" + grp.団体名 + "）" : "") +
					" " + grp.ID.ToString() +
					".pdf";
				fileName = fileName.Trim();

				// ファイル名として無効な文字を削除する
				char[] invalidChars = Path.GetInvalidFileNameChars();
				// Invalid characters are dropped, not replaced; for example "A/B" becomes "AB".
				fileName = string.Concat(fileName.Where(c => !invalidChars.Contains(c)));

				ProcessingFile = fileName;
				// A failed group is logged and the loop moves on to the next one.
				try
				{
					this.SaveAsPDF(grp, folder3, fileName);
				}
				catch (Exception)
				{
					this.Log += "保存失敗:" + fileName + "\r\n";
				}
				// The dispatcher is pumped before the flag is checked, so a Cancel click queued
				// during the save gets handled and redrawn progress becomes visible.
				DoEvents();

				if (this.escPressed)
				{
					this.Log += "キャンセルされました。\r\n";
					break;
				}
			}
		}
		/// <summary>
		/// グループをPDF形式に変換し、フォルダに保存する
		/// </summary>
		/// <param name="grp"></param>
		/// <param name="folderPath"></param>
		/// <param name="fileName"></param>
		public void SaveAsPDF(Grp grp, string folderPath, string fileName)
			{
				// The column width matches the 794-unit page width used for A4 below, so the
				// content fills a single column.
				var doc = new FlowDocument
				{
					PagePadding = new Thickness(0),
					ColumnWidth = 794,
				};

			// グループ
			var hist = new History();
			// Order of content: the group page, then each person on a new page, then history on a
			// new page. History is added only when ConvertMaxRecord is positive, the group has
			// history entries, and CreateHistoryFlowDocument returns true.
			hist.CeateFlowDocumentGroup(grp);

			var blocks = hist.HistDoc.Blocks.ToList();
			doc.Blocks.AddRange(blocks);


			foreach (var person in grp.People.ToList())
			{
				var section = new Section();
				section.BreakPageBefore = true;
				doc.Blocks.Add(section);

				var hist3 = new History();
				hist3.CeateFlowDocumentPerson(person);

				var blocks3 = hist3.HistDoc.Blocks.ToList();
				doc.Blocks.AddRange(blocks3);

			}

			// 履歴
			if (SettingInfo.GetInstance.ConvertMaxRecord > 0 && grp.Hists.Any())
			{
				var hist2 = new History();
				var ret = hist2.CreateHistoryFlowDocument(grp.ID, true);
				if (ret)
				{
					var section = new Section();
					section.BreakPageBefore = true;
					doc.Blocks.Add(section);

					var blocks2 = hist2.HistDoc.Blocks.ToList();
					doc.Blocks.AddRange(blocks2);

				}
			}

			// The same document is paginated separately for each size, each time into its own
			// memory stream.
			if (SettingInfo.GetInstance.IsConvertA4PDF)
			{
				using (var stream = new MemoryStream())
				{
					DocumentPaginatorWrapper.SaveAsXPS(doc, stream, new Size(794,1123 ), new Size( 56, 56));		// Size(794, 1123)でA4	Size(397, 794)でA5

					// Errors are written to the console and rethrown for SaveFilesOnGrpList to
					// log; an A4 failure also skips the A5 output for that group.
					try
					{
						using (var destinationStream = new FileStream(Path.Combine(folderPath, "A4", fileName), FileMode.Create))
						{
							XpsConverter.Convert(stream, destinationStream, true);
						}
					}
					catch (Exception ex)
					{
						Console.WriteLine("No:" + grp.No + " 代表姓名:" + grp.代表姓名 + "のレコードをA4に保存ができませんでした。\r\n\r\n" + ex.Message);
						throw ex;
					}

				}
			}

			if (SettingInfo.GetInstance.IsConvertA5PDF)
			{
				using (var stream = new MemoryStream())
				{
					// A5 is paginated with zero margins, unlike A4.
					DocumentPaginatorWrapper.SaveAsXPS(doc, stream, new Size(397, 794), new Size(0, 0));

					try
					{
						using (var destinationStream = new FileStream(Path.Combine(folderPath, "A5", fileName), FileMode.Create))
						{
							XpsConverter.Convert(stream, destinationStream, true);
						}
					}
					catch (Exception ex)
					{
						Console.WriteLine("No:" + grp.No + " 代表姓名:" + grp.代表姓名 + "のレコードをA5に保存ができませんでした。\r\n\r\n" + ex.Message);
						throw ex;
					}

				}
			}

		}

			public static string NullOutAllTagValuesAndSerializeXaml(FrameworkElement fe)
			{
				IterateXamlNullOutTag(fe);
				return XamlWriter.Save(fe);
			}

			private static void IterateXamlNullOutTag(FrameworkElement fe)
			{
				fe.Tag = null;

				// Recursion follows the visual tree; a child that is not a FrameworkElement is
				// skipped along with all of its descendants.
				for (int i = 0, n = System.Windows.Media.VisualTreeHelper.GetChildrenCount(fe); i < n; i++)
				{
					if (System.Windows.Media.VisualTreeHelper.GetChild(fe, i) is FrameworkElement feChild)
					{
						IterateXamlNullOutTag(feChild);
					}
				}
			}
			public void ExportDetailandHistAsPDFTest(object controlObj , FlowDocument histFlowDoc)
			{
			}


			/// <summary>
			/// 画面再描画
			/// </summary>
			private void DoEvents()
			{
				// Pushes a nested dispatcher frame and queues ExitFrames at Background priority to
				// end it. Input and render work has higher priority, so it runs first, which lets
				// the window redraw and accept clicks inside the synchronous loop.
				var frame = new DispatcherFrame();
				var callback = new DispatcherOperationCallback(this.ExitFrames);
				Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, callback, frame);
				Dispatcher.PushFrame(frame);
			}

			private object ExitFrames(object obj)
			{
				var frame = (DispatcherFrame)obj;
				frame.Continue = false;

				return null;
			}

			public void Dispose()
			{
				this.Disposable.Dispose();
			}

			public event PropertyChangedEventHandler ? PropertyChanged;

			/// <summary>
			/// CallerMemberName supplies the setter's property name, which ObserveProperty in the
			/// view model matches on.
			/// </summary>
			protected void OnPropertyChanged([CallerMemberName] string? propertyname = null)
			{
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
			}
		}
	}
