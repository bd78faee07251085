/*
 * Keeps a FlexReport and an ink canvas of text and image controls in step. Loading parses report
 * XML, either from a chosen file or from text handed in by the host, into layout settings on
 * ReportCurrent and one canvas control per field. Saving rebuilds ReportCurrent from the canvas
 * and writes it. The text last loaded or written is kept as a baseline, and closing compares a
 * fresh rendering of the canvas with it to decide whether to offer saving. Host-supplied reports
 * are written to a temporary folder and passed back to the host rather than to a user path.
 */
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Xml.Serialization;
using C1.Report;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Service;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using VeltaZa.Model;
using Microsoft.Win32;

namespace VeltaZa
{
	/// <summary>
	/// Holds the editing state for one open report: where it came from (a disk path or a host file
	/// name), the baseline text and the report object that the canvas is converted into.
	/// </summary>
	public class MainManager : NotifyBase, IDisposable
	{
		/// <summary>
		/// Host interface, used only to hand a saved host-supplied report file over in
		/// SaveCurrentFile.
		/// </summary>
		private readonly IReportMain iReportMain;
		public string ViewTitle
		{
			get => _viewTitle;
			set => SetField(ref _viewTitle, value);
		}
		private InkCanvasService _inkCanvasService;
		public InkCanvasService InkCanvasService
		{
			get => _inkCanvasService;
			set => SetField(ref _inkCanvasService, value);
		}
		/// <summary>
		/// Callbacks set from outside and invoked after every load, once the canvas and
		/// ReportCurrent have been filled. Null is allowed and skipped, and Dispose sets both to
		/// null.
		/// </summary>
		public Action SetInkCanvasControlList { get; set; }
		public Action SetLayoutOnCurrentReport { get; set; }
		/// <summary>
		/// Resolved from the container once, when the instance is constructed.
		/// </summary>
		public IDialogService DialogService { get; }  = ContainerLocator.Container.Resolve<IDialogService>();

		/// <summary>
		/// Frees a GDI handle. LoadImagesMemoryNoLeaks calls it on the handle returned by
		/// GetHbitmap, which is not released otherwise.
		/// </summary>
		[DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr hObject);

		/// <summary>
		/// 現在のレポートレイアウト情報
		/// </summary>
		public FlexReport ReportCurrent { get; set; } = new FlexReport();
		/// <summary>
		/// Backing field for ViewTitle. The constructor sets the base title, and loading or Save As
		/// appends the file name to it.
		/// </summary>
		private string _viewTitle = "";


		/// <summary>
		/// 現在のレポートファイル名
		/// </summary>
		private string filePathCurrent = "";

		/// <summary>
		/// Baseline: the report text last read or written, empty until then.
		/// ConfirmSaveOnInkCanvasChange compares it with a fresh rendering of the canvas, and
		/// SaveCurrentFile puts the prior value back when the host fails to take a save, so the
		/// change is still detected on close.
		/// </summary>
		private string flxrTextOnLoaded = "";

		/// <summary>
		/// Non-empty only while the open report came in through Load from the host. Save then
		/// writes under this name in a temporary folder and hands the file to iReportMain. SaveAs
		/// and LoadReportFromFile clear it.
		/// </summary>
		private string fileNameFromDocResource = "";

		public MainManager(IReportMain iReportMain)
		{
			// The service receives this manager. Its InkCanvasMain is the canvas that every load
			// fills and every save reads.
			this.InkCanvasService = new InkCanvasService(this);
			this.iReportMain = iReportMain;
			ViewTitle = "tormera レポート デザイナー";
		}

		/// <summary>
		/// ヘルプ
		/// </summary>
		public void Help()
		{
			CoreUtil.OpenBrowser("https://docs.example/customer/help2/report-designer/");
		}

		/// <summary>
		/// 上書き保存
		/// </summary>
		public void Save()
		{
			// A report with neither a path nor a host file name has not been loaded or saved yet,
			// so it goes through the save dialog. Otherwise it is written in place or handed to
			// the host.
			if (string.IsNullOrEmpty(filePathCurrent) && string.IsNullOrEmpty(fileNameFromDocResource))
			{
				SaveAs();
			}
			else
			{
				SaveCurrentFile();
			}
		}
		/// <summary>
		/// Writes to filePathCurrent, or for host reports to a new FlexReport.&lt;guid&gt; folder
		/// under the temp path, using the host's file name. A fresh guid folder is created for each
		/// save.
		/// </summary>
		private void SaveCurrentFile()
		{
			//1. 保存
			GenerateReportXML();
			// ReportCurrent has just been rebuilt from the canvas. The default target is the disk
			// path.
			var tgtFilePath = filePathCurrent;
			// Stays empty for ordinary saves. Directory.Exists("") is false, so the finally block
			// then deletes nothing.
			var tempDir = "";
			try
			{
				if(!string.IsNullOrEmpty(fileNameFromDocResource)) // flxrファイルでないfrxファイルを直接開いて保存する場合
				{
					tempDir = Path.Combine(Path.GetTempPath(), "FlexReport." + Guid.NewGuid().ToString());
					Directory.CreateDirectory(tempDir);
					tgtFilePath = Path.Combine(tempDir, fileNameFromDocResource);
				}
				// Captured before SaveReportAsXml, which overwrites flxrTextOnLoaded with the
				// newly written text.
				var textBeforeSave = flxrTextOnLoaded;
				// Exceptions from writing are not caught here. They propagate after the finally
				// block has removed any temp folder.
				SaveReportAsXml(tgtFilePath);
				if (!string.IsNullOrEmpty(fileNameFromDocResource))
				{
					try
					{
						// The host takes over the temp file here. A failure is reported to the
						// user, the previous baseline is restored, and the temp folder is still
						// removed in finally.
						iReportMain.SaveFlexReport(tgtFilePath);
					}
					catch (Exception e)
					{
						DialogService.ShowErrorDialogOnWindow("保存できませんでした。", e.Message);
						flxrTextOnLoaded = textBeforeSave;
					}
				}
			}
			finally
			{
				try
				{
					// Deletion errors are swallowed, so an exception thrown here cannot take the
					// place of one already propagating from the save.
					if (Directory.Exists(tempDir))
					{
						Directory.Delete(tempDir, true);
					}
				}
				catch (Exception)
				{
					// ignored
				}
			}
		}

		/// <summary>
		/// XmlSerializerのインスタンス化処理がかなり重いので、staticで保持する。
		/// </summary>
		/// <returns></returns>
		private static XmlSerializer CreateSerializerXMLFlexReport()
		{
			return new XmlSerializer(typeof(FlexReport));
		}

		/// <summary>
		/// 名前を付けて保存
		/// </summary>
		public void SaveAs()
		{
			// ファイルを保存するダイアログを作成する
			SaveFileDialog sfd = new SaveFileDialog
			{
				FileName = "新規レポートファイル",
				//[ファイルの種類]ボックスに表示される選択肢を指定する
				DefaultExt = ".flxr",
				Filter = "フレックスレポートファイル(*.flxr)|*.flxr" + "|" + "すべてのファイル(*.*)|*.*",
			};


			//ダイアログを表示する
			if (sfd.ShowDialog() == true)
			{
				// Cancelling the dialog leaves the path, title and host name unchanged. Once set,
				// the path makes later Save calls write in place.
				filePathCurrent = sfd.FileName;
				// Order matters: ReportCurrent must be rebuilt from the canvas before
				// SaveReportAsXml writes it.
				GenerateReportXML();
				SaveReportAsXml(filePathCurrent);
				ViewTitle = "tormera レポート デザイナー - " + Path.GetFileName(filePathCurrent);
				// 保存する場合、docResource で持っていた banner.frx を編集して保存しようとした場合を除いて、docResource は空欄になる仕様
				fileNameFromDocResource = "";
			}
		}

		/// <summary>
		/// プレビュー
		/// </summary>
		public void GenerateReport()
		{
			// Only refreshes ReportCurrent from the canvas; nothing is written.
			GenerateReportXML();
		}


		/// <summary>
		/// Writes the report in two passes. First the report's own XML, then that file is
		/// reloaded, cleaned up and rewritten.
		/// </summary>
		private void SaveReportAsXml(string tgtFilePath = "")
		{
			// An empty argument falls back to the current disk path.
			var path = string.IsNullOrEmpty(tgtFilePath) ? filePathCurrent : tgtFilePath;
			// Images are embedded, so the file carries them as the canvas showed them.
			ReportCurrent.Save(path, true);

			//読み込んだXMLを文字列に変換
			var xmlDoc = XDocument.Load(path);
			// XDocument.ToString indents the content and leaves out the XML declaration, so the
			// rewritten file starts at the root element. ConfirmSaveOnInkCanvasChange renders the
			// canvas the same way, so the two texts can be compared.
			var reportString = xmlDoc.ToString();
			reportString = ModifyReportString(reportString);

			//ファイルに出力
			using (var writer = new StreamWriter(path, false, System.Text.Encoding.UTF8))
			{
				writer.WriteLine(reportString);
			}
			// The baseline is the text without the trailing newline that WriteLine adds. A later
			// load reads that newline back, and the change check trims both sides, so they still
			// compare equal.
			flxrTextOnLoaded = reportString;
		}

		/// <summary>
		/// レポート文字列の取得
		/// </summary>
		/// <param name="xml"></param>
		/// <returns></returns>
		private string GetReportString(XDocument xml)
		{
			// Assembles a whole Reports document as text. It uses the Layout element as found
			// under a FlexReport root, a fixed data source reading the Group records of
			// GroupData.xml, and five fixed sections in which only the detail height comes from
			// ReportCurrent. The contents of TextFields and ImageFields are spliced into Fields. A
			// missing element adds nothing, since concatenating null yields an empty string.
			var xmlFlexReport = xml.Element("FlexReport");
			var xmlLayout = xmlFlexReport?.Element("Layout");
			var xmlTextFields = xmlFlexReport?.Element("TextFields");
			var xmlImageFields = xmlFlexReport?.Element("ImageFields");

			//テキストレポート情報
			var xmlSTrTextField = "";
			if (xmlTextFields != null)
			{
				int textFieldStrLength = xmlTextFields.ToString().Length;
				// "<TextFields>\r\n" is 14 characters, so for an element text 200 characters long,
				// Mid receives start 15 and length 200 − 2×14 = 172.
				int TextFieldHeaderLength = "<TextFields>\r\n".Length;
				xmlSTrTextField = xmlTextFields.ToString().Mid(TextFieldHeaderLength + 1, textFieldStrLength - (TextFieldHeaderLength * 2));
			}

			//画像レポート情報
			var xmlStrImageField = "";
			if (xmlImageFields != null)
			{
				int imageFieldStrLength = xmlImageFields.ToString().Length;
				// "<ImageFields>\r\n" is 15 characters, so Mid receives start 16 and length total
				// − 30.
				int imageFieldHeaderLength = "<ImageFields>\r\n".Length;
				xmlStrImageField = xmlImageFields.ToString().Mid(imageFieldHeaderLength + 1, imageFieldStrLength - (imageFieldHeaderLength * 2));
			}


			//詳細の高さ
			var detailHeight = $"<Height>{ReportCurrent.Sections[0].SubSections[0].Height}</Height>\r\n<AutoHeight>None</AutoHeight>";

			//読み込んだXMLを文字列に変換
			string reportString = "<?xml version=\"1.0\"?>\r\n<Reports>\r\n  <FormatVersion>1.0 1.0.0.0</FormatVersion>\r\n  <Report ref=\"1\">\r\n    <Name>レポート 1</Name>\r\n    <DataSourceName>Main</DataSourceName>\r\n" + xmlLayout + "\r\n    <DataSources>\r\n      <DataSource>\r\n        <Name>Main</Name>\r\n        <DataProvider>XmlFile</DataProvider>\r\n        <ConnectionString>GroupData.xml</ConnectionString>\r\n        <RecordSource>Group</RecordSource>\r\n        <RecordSourceType>TableDirect</RecordSourceType>\r\n      </DataSource>\r\n    </DataSources>\r\n    <Sections>\r\n      <Section>\r\n        <Name>Detail</Name>\r\n        <SubSections>\r\n          <SubSection>\r\n            <Border>\r\n              <Left>\r\n                <Width>10</Width>\r\n                <Color>00FFFFFF</Color>\r\n              </Left>\r\n              <Top>\r\n                <Width>10</Width>\r\n                <Color>00FFFFFF</Color>\r\n              </Top>\r\n              <Right>\r\n                <Width>10</Width>\r\n                <Color>00FFFFFF</Color>\r\n              </Right>\r\n              <Bottom>\r\n                <Width>10</Width>\r\n                <Color>00FFFFFF</Color>\r\n              </Bottom>\r\n            </Border>\r\n" + detailHeight + "\r\n          </SubSection>\r\n        </SubSections>\r\n        <Type>Detail</Type>\r\n      </Section>\r\n      <Section>\r\n        <Name>Header</Name>\r\n        <SubSections>\r\n          <SubSection />\r\n        </SubSections>\r\n        <Type>Header</Type>\r\n      </Section>\r\n      <Section>\r\n        <Name>Footer</Name>\r\n        <SubSections>\r\n          <SubSection>\r\n            <Height>2</Height>\r\n          </SubSection>\r\n        </SubSections>\r\n        <Type>Footer</Type>\r\n      </Section>\r\n      <Section>\r\n        <Name>PageHeader</Name>\r\n        <SubSections>\r\n          <SubSection />\r\n        </SubSections>\r\n        <Type>PageHeader</Type>\r\n      </Section>\r\n      <Section>\r\n        <Name>PageFooter</Name>\r\n        <SubSections>\r\n          <SubSection />\r\n        </SubSections>\r\n        <Type>PageFooter</Type>\r\n      </Section>\r\n    </Sections>\r\n   <Fields>\r\n" + xmlSTrTextField + xmlStrImageField + "   </Fields>\r\n  </Report>\r\n</Reports>";
			// Same cleanup as the files written by SaveReportAsXml.
			reportString = ModifyReportString(reportString);
			return reportString;
		}

		/// <summary>
		/// レポート文字列の修正
		/// </summary>
		/// <param name="reportString"></param>
		/// <returns></returns>
		private string ModifyReportString(string reportString)
		{
			//LineSpacing、WordWrap、WritingModeが入っていると、プレビュー表示の時のバグとともに、DrawBarcodePdf使用帳票で不具合有
			reportString = reportString
				.Replace("<LineSpacing>100</LineSpacing>", "")
				.Replace("<WordWrap>true</WordWrap>", "")
				.Replace("<WritingMode>Horizontal</WritingMode>", "")
				;
			//空きスペース削除
			reportString = System.Text.RegularExpressions.Regex.Replace(reportString, @"^\s+$[\r\n]*", string.Empty,
					System.Text.RegularExpressions.RegexOptions.Multiline);
				
			// The three tags are removed only when they carry the values that
			// CreateFlexTextBoxFromXml assumes when they are missing (LineSpacing 100, WordWrap
			// true, WritingMode Horizontal), so dropping them still loads back the same settings.
			// The multiline pattern then deletes the lines left holding only whitespace, along
			// with their line breaks.
			return reportString;
		}

		/// <summary>
		/// ドキュメントの取得
		/// </summary>
		private void GenerateReportXML()
		{
			//コントローリストからレポート情報を生成
			var reportByInkcanvas = GetReportByInkcanvas();
			// Replaces the whole report object. GetReportByInkcanvas reads the previous
			// ReportCurrent for layout, name, data sources and detail height, so those survive
			// while the fields come only from the canvas.
			ReportCurrent = reportByInkcanvas;
		}

		/// <summary>
		/// Inkキャンバス上の貼り付けからレポート情報の生成
		/// </summary>
		/// <returns></returns>
		private FlexReport GetReportByInkcanvas()
		{
			// The canvas holds only fields, so page layout, name and data sources are carried over
			// from the current report.
			var returnValue = new FlexReport();
			//レーアウト情報の引き継ぎ
			returnValue.Layout.Width = ReportCurrent.Layout.Width;
			returnValue.Layout.MarginTop = ReportCurrent.Layout.MarginTop;
			returnValue.Layout.MarginRight = ReportCurrent.Layout.MarginRight;
			returnValue.Layout.MarginLeft = ReportCurrent.Layout.MarginLeft;
			returnValue.Layout.MarginBottom = ReportCurrent.Layout.MarginBottom;
			returnValue.Layout.Orientation = ReportCurrent.Layout.Orientation;
			returnValue.Layout.Columns = ReportCurrent.Layout.Columns;
			returnValue.Layout.ColumnLayout = ReportCurrent.Layout.ColumnLayout;
			returnValue.Layout.PaperSize = ReportCurrent.Layout.PaperSize;
			returnValue.Layout.PageHeader = ReportCurrent.Layout.PageHeader;
			returnValue.Layout.PageFooter = ReportCurrent.Layout.PageFooter;
			returnValue.Layout.CustomWidth = ReportCurrent.Layout.CustomWidth;
			returnValue.Layout.CustomHeight = ReportCurrent.Layout.CustomHeight;
			//名前とデータソースの引き継ぎ（出力はこの名前でレポートを探し、このデータソースにレコードを渡す）
			while (returnValue.DataSources.Count > 0)
				returnValue.DataSources.RemoveAt(0);
			// Each data source is copied into a new DataSource through AssignFrom, so the new
			// report holds its own instances. The list is emptied first, so only the current
			// report's sources remain.
			foreach (DataSource dataSource in ReportCurrent.DataSources)
			{
				var copy = new DataSource();
				copy.AssignFrom(dataSource, true);
				returnValue.DataSources.Add(copy);
			}
			returnValue.DataSourceName = ReportCurrent.DataSourceName;
			returnValue.ReportName = ReportCurrent.ReportName;

			//セクション情報
            var currentSectionHeight = ReportCurrent.Sections[0].SubSections[0].Height;
			// The detail section is made visible and given a fixed height equal to the previous
			// first-subsection height. LoadReportXML reads AutoHeight from the file, with CanGrow
			// as the default, but saving always writes None.
			var section = returnValue.Sections.Detail;
			section.Visible = true;
			section.SubSections[0].AutoHeight = AutoSizeBehavior.None;
			section.SubSections[0].Height = currentSectionHeight;



			// データコントロールと、設定項目を取得する
			foreach (System.Windows.FrameworkElement item in InkCanvasService.InkCanvasMain.Children)
			{
				// テキストボックス
				if (item is FlexTextBox)
				{
					// Children become fields in canvas order, and stacking is carried by ZOrder.
					// Children that are neither text boxes nor images are not written. The typed
					// foreach casts every child to FrameworkElement.
					section.Fields.Add(CreateTextField(item));
				}
				// 画像
				else if (item is FlexImage)
				{
					section.Fields.Add(CreateImageField(item));
				}
			}
			return returnValue;
		}

		/// <summary>
		/// テキストフィールドの作成
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		private TextField CreateTextField(System.Windows.FrameworkElement item)
		{
			var textBox = (FlexTextBox)item;
			var textField = new TextField {
				Name = item.Name,
				Section = SectionTypeEnum.Detail
			};
			var pixLeft = InkCanvas.GetLeft(item);
			var pixTop = InkCanvas.GetTop(item);
			var left = TwipsUtils.ConvertPixelsToTwips(pixLeft, MeasureDirection.Horizontal);
			var top = TwipsUtils.ConvertPixelsToTwips(pixTop, MeasureDirection.Vertical);
			textField.Left = left;
			textField.Top = top;
			// NaN means the control has no explicit size. In that case 100 is written as is,
			// without conversion.
			textField.Width = double.IsNaN(item.Width) ? 100 : TwipsUtils.ConvertPixelsToTwips(item.Width, MeasureDirection.Horizontal);
			textField.Height = double.IsNaN(item.Height) ? 100 : TwipsUtils.ConvertPixelsToTwips(item.Height, MeasureDirection.Vertical);

			//文字色 (a box with none keeps the field's own black: Color.Empty would be written as
			// transparent, 00000000)
			if (textBox.Foreground?.GetType() == typeof(System.Windows.Media.SolidColorBrush))
			{
				// SolidColorBrush.ToString gives "#AARRGGBB", and the hex after '#' is parsed as
				// 32 bits. For example, "#FFFF0000" becomes 0xFFFF0000, which Convert.ToInt32 in
				// base 16 reads as a negative int, and FromArgb splits it into alpha 255 and red
				// 255. Only brushes of exactly this type qualify.
				textField.ForeColor = System.Drawing.Color.FromArgb(Convert.ToInt32(textBox.Foreground.ToString().Substring(1), 16));
			}
			textField.Font.Name = textBox.FontFamily.ToString();
			// Example: 16 px × 72 / 96 = 12 pt. Loading applies the inverse.
			textField.Font.Size = (float)(textBox.FontSize * 72 / 96); // ピクセルからポイントに変換
			textField.Font.Bold = textBox.IsBold;
			// Stacking order is written from Panel.ZIndex. On load, a missing ZOrder becomes 1.
			textField.ZOrder = Panel.GetZIndex(textBox);
			// AlignItems is searched in reverse for the name whose value matches the control's
			// Align. "General" is not written, so the field keeps its own alignment.
			var tmpAlign = InkCanvasService.AlignItems.Where(x => x.Value == textBox.Align).FirstOrDefault();
			if (tmpAlign.Key != "General")
			{
				textField.Align = Enum.Parse<FieldAlignEnum>(tmpAlign.Key);
			}

			//背景色 (a box with none keeps the field's own transparent background: the report refuses a null brush)
			if (textBox.Background?.GetType() == typeof(System.Windows.Media.SolidColorBrush))
			{
				// Same hex conversion as ForeColor. Brushes.Transparent, which the load sets for
				// transparent backgrounds, is also a SolidColorBrush and is written as
				// "#00FFFFFF", alpha 0.
				textField.Background = new C1.Document.C1SolidBrush(System.Drawing.Color.FromArgb(Convert.ToInt32(textBox.Background.ToString().Substring(1), 16)));
			}
			// Written as the control holds them. ModifyReportString later removes these tags from
			// the file when they equal the load defaults.
			textField.LineSpacing = textBox.LineSpacing;
			textField.WordWrap = textBox.WordWrap;
			textField.WritingMode = textBox.WritingMode;

			//表示データ
			if (textBox.Text.StartsWith('='))
			{
				// A leading '=' marks an expression. For example, "=Price*2" is stored as the
				// expression "Price*2", and loading puts the '=' back. Any other text is stored as
				// a literal value.
				textField.Text.Expression = textBox.Text.Substring(1);
			}
			else
			{
				textField.Text.Value = textBox.Text;
			}
			return textField;
		}

		/// <summary>
		/// 画像フィールド情報の生成
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		private ImageField CreateImageField(System.Windows.FrameworkElement item)
		{
			// Same pixel-to-twips conversion and NaN size rule as for text fields.
			var imageBox = (FlexImage)item;
			var imageField = new ImageField();
			var pixLeft = InkCanvas.GetLeft(item);
			var pixTop = InkCanvas.GetTop(item);
			var left = TwipsUtils.ConvertPixelsToTwips(pixLeft, MeasureDirection.Horizontal);
			var top = TwipsUtils.ConvertPixelsToTwips(pixTop, MeasureDirection.Vertical);
			imageField.Left = left;
			imageField.Top = top;
			imageField.Width = double.IsNaN(item.Width) ? 100 : TwipsUtils.ConvertPixelsToTwips(item.Width, MeasureDirection.Horizontal);
			imageField.Height = double.IsNaN(item.Height) ? 100 : TwipsUtils.ConvertPixelsToTwips(item.Height, MeasureDirection.Vertical);
			imageField.ZOrder = Panel.GetZIndex(imageBox);
			// The PictureScaleItems keys are compared as strings with the control's PictureScale.
			// "Clip" leaves the field's PictureScale unassigned.
			var tmpPicscale = InkCanvasService.PictureScaleItems.Where(x => x.Key.ToString() == imageBox.PictureScale.ToString()).FirstOrDefault();
			if (tmpPicscale.Key != "Clip")
			{
				imageField.PictureScale = Enum.Parse<PictureScaleEnum>(tmpPicscale.Key);
			}

			//それぞれ　インスタンス
			var bitmapImage = new System.Windows.Media.Imaging.BitmapImage();
			// An InteropBitmap source is not a BitmapImage, so for it the picture is re-encoded
			// into the BitmapImage created above.
			if (imageBox.Source is not System.Windows.Interop.InteropBitmap)
			{
				// Any source that is not an InteropBitmap is cast to BitmapImage directly.
				bitmapImage = (System.Windows.Media.Imaging.BitmapImage)imageBox.Source;
			}
			else
			{
				// An InteropBitmap is what CreateBitmapSourceFromHBitmap returns, for example from
				// LoadImagesMemoryNoLeaks. It is encoded as one BMP frame into memory.
				var encoder = new System.Windows.Media.Imaging.BmpBitmapEncoder();
				encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create((System.Windows.Media.Imaging.BitmapSource)imageBox.Source));
				var interopStream = new MemoryStream();
				encoder.Save(interopStream);
				// The position is rewound because Save leaves the stream at its end, and the
				// decoder reads from the current position.
				interopStream.Position = 0;
				bitmapImage.BeginInit();
				// OnLoad decodes the whole stream during EndInit.
				bitmapImage.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
				bitmapImage.StreamSource = interopStream;
				bitmapImage.EndInit();
			}
			// Every image goes through base64 text with the "BMP" format argument and is decoded
			// back to bytes for the field's Picture.
			var imgNew = Base64Utils.ToBase64(bitmapImage, "BMP");

			imageField.Picture = Convert.FromBase64String(imgNew);
			return imageField;
		}

		/// <summary>
		/// レポート、もしくはドキュメントの読み込み
		/// </summary>
		public void LoadReportFromFile()
		{
			var ofd = new OpenFileDialog
			{
				Filter = "フレックスレポートファイル(*.flxr)|*.flxr" + "|" + "すべてのファイル(*.*)|*.*",
				Title = "レポートファイルを選択してください",
			};
			// Cancelling the dialog returns without changing anything.
			if (ofd.ShowDialog() != true)
			{
				return;
			}
			// The file is read and parsed before any state changes, so unreadable or malformed XML
			// throws with the path, title and canvas untouched.
			var xmlString = File.ReadAllText(ofd.FileName, System.Text.Encoding.UTF8);
			var xmlDoc = XDocument.Parse(xmlString);

			filePathCurrent = ofd.FileName;
			ViewTitle = "tormera レポート デザイナー - " + Path.GetFileName(filePathCurrent);
			// A report opened from disk is saved in place, never to the host.
			fileNameFromDocResource = "";

			LoadReportXML(xmlDoc);
			// The callbacks run only after LoadReportXML has filled the canvas and ReportCurrent.
			SetInkCanvasControlList?.Invoke();
			SetLayoutOnCurrentReport?.Invoke();
			// The raw file text becomes the baseline. For a file written by SaveReportAsXml it can
			// equal the close-time rendering up to surrounding whitespace, so closing without
			// edits need not ask.
			flxrTextOnLoaded = xmlString;
		}

		//downloadしたファイルを開く
		public void Load(string reportXML, string fileName)
		{
			// Host-supplied report: it has no path, only a name, which routes later Save calls
			// through the temp folder and iReportMain. This state is set before parsing, so a
			// parse error leaves the new title and name in place.
			ViewTitle = "tormera レポート デザイナー - " + fileName;
			filePathCurrent = "";
			fileNameFromDocResource = fileName;

			var xmlDoc = XDocument.Parse(reportXML);
			LoadReportXML(xmlDoc);
			SetInkCanvasControlList?.Invoke();
			SetLayoutOnCurrentReport?.Invoke();
			// The baseline is the text exactly as the host passed it.
			flxrTextOnLoaded = reportXML;
		}


		/// <summary>
		/// xmlのロード処理
		/// </summary>
		/// <param name="xml"></param>
		private void LoadReportXML(XDocument xml)
		{
			// Every canvas child is removed before reading, so the fields created below replace
			// the old ones instead of adding to them.
			DisposeBeforeLoad();
			//Layout情報を取得
			InkCanvasService.InkCanvasMain.Children.Clear();
			// Each lookup uses ?., so a document without Reports/Report yields nulls: the layout
			// and section steps skip, and the canvas stays empty.
			var tmpReport = xml.Element("Reports")?.Element("Report");
			var xmlLayout = tmpReport?.Element("Layout");
			var listFields = tmpReport?.Elements("Fields");
			var listTextFields = listFields?.Elements("TextField");
			var listimageFields = listFields?.Elements("ImageField");
			var xmlSections = tmpReport?.Elements("Sections");

			// The report itself is read too, so that its name and data sources (which the canvas
			// does not show) are carried over with the layout when it is saved.
			var reportName = tmpReport?.Element("Name")?.Value;
			// ReportCurrent.Load selects the report by its Name. Without a Name nothing is loaded,
			// so ReportCurrent keeps its previous name and data sources, while the layout below is
			// still applied.
			if (reportName != null)
				ReportCurrent.Load(xml, reportName);

			//--詳細のみを利用する仕様。
			//ヘッダやフッタの取込を省くのではなく、ヘッダやフッタのタグに関する情報をデータグリッドに持ってこない仕様


			// ReportCurrent.Layout に設定を格納する

			#region レポートのXMLからレイアウトを取得したい場合

			//Width
			var width = xmlLayout?.Element("Width");
			if (width != null)
				ReportCurrent.Layout.Width = double.Parse(width.Value);

			//MarginTop
			var marginTop = xmlLayout?.Element("MarginTop");
			if (marginTop != null)
				ReportCurrent.Layout.MarginTop = double.Parse(marginTop.Value);

			//MarginRight
			var marginRight = xmlLayout?.Element("MarginRight");
			if (marginRight != null)
				ReportCurrent.Layout.MarginRight = double.Parse(marginRight.Value);

			//Margin
			var margin = xmlLayout?.Element("Margin");
			if (margin != null)
				ReportCurrent.Layout.MarginLeft = double.Parse(margin.Value);


			//MarginBottom
			var marginBottom = xmlLayout?.Element("MarginBottom");
			if (marginBottom != null)
				ReportCurrent.Layout.MarginBottom = double.Parse(marginBottom.Value);

			//Orientation
			var orientation = xmlLayout?.Element("Orientation");
			if (orientation != null)
				ReportCurrent.Layout.Orientation = Enum.Parse<OrientationEnum>(orientation.Value);

			//Columns
			var columns = xmlLayout?.Element("Columns");
			if (columns != null)
				ReportCurrent.Layout.Columns = int.Parse(columns.Value);

			//ColumnLayout
			var columnLayout = xmlLayout?.Element("ColumnLayout");
			if (columnLayout != null)
				ReportCurrent.Layout.ColumnLayout = Enum.Parse<ColumnLayoutEnum>(columnLayout.Value);

			//PaperSize
			var paperSize = xmlLayout?.Element("PaperSize");
			if (paperSize != null)
				ReportCurrent.Layout.PaperSize = Enum.Parse<C1.Document.C1PaperSize>(paperSize.Value);

			//CustomPageWidth
			var customPageWidth = xmlLayout?.Element("CustomPageWidth");
			if (customPageWidth != null)
				ReportCurrent.Layout.CustomWidth = double.Parse(customPageWidth.Value);

			//CustomPageHeight
			var customPageHeight = xmlLayout?.Element("CustomPageHeight");
			if (customPageHeight != null)
				ReportCurrent.Layout.CustomHeight = double.Parse(customPageHeight.Value);

			//セクション情報　※テキストボックス情報のところがデフォルトにnullが入っている
			var section = xmlSections?.Elements("Section");
			if (section != null)
			{
				foreach (var row in section)
				{
					var elemSectionName = row.Element("Name");
					var elemSectionType = row.Element("Type");
					//一旦は詳細の高さのみ取得する仕様
					if (elemSectionType?.Value == "Detail")
					{
						var xmlSubSection = row.Element("SubSections")?.Elements("SubSection");
						if (xmlSubSection != null)
						{
							foreach (var subSection in xmlSubSection)
							{
								var autoHeight = subSection.Element("AutoHeight");
								var elemHeight = subSection.Element("Height");
								// A detail subsection without AutoHeight is treated as CanGrow.
								var tmpAutoHeight = autoHeight == null ? "CanGrow" : autoHeight.Value;
								var subSection1 = ReportCurrent.Sections.Detail.SubSections[0];
								subSection1.AutoHeight = Enum.Parse<AutoSizeBehavior>(tmpAutoHeight);
								if (elemHeight != null)
								{
									subSection1.Height = double.Parse(elemHeight.Value);
								}
								ReportCurrent.Sections.Detail.Visible = true;
								// Only the first subsection of each Detail section is read.
								break;
							}
						}
					}
				}
			}

			#endregion


			#region テキスト 部分のレポート作成
			if (listTextFields != null)
			{
				foreach (var row in listTextFields)
				{
					// Text fields are added before images. Panel draws later children above
					// earlier ones with the same ZIndex, so such images appear above text.
					CreateFlexTextBoxFromXml(row);
				}
			}

			#endregion

			#region イメージ 部分のレポート作成
			if (listimageFields != null)
			{
				foreach (var row in listimageFields)
				{
					CreateFlexImageFromXml(row);
				}
			}

			#endregion
		}

		/// <summary>
		/// 画像フィールドを生成
		/// </summary>
		/// <param name="row"></param>
		/// <exception cref="NullReferenceException"></exception>
		private void CreateFlexImageFromXml(XElement row)
		{
			// Missing, empty or "Clip" PictureScale means Clip. Any name other than Clip, Scale,
			// Stretch, Tile or Hide throws, ending the load with the fields read so far already on
			// the canvas.
			var elemName = row.Element("Name");
			var elemLeft = row.Element("Left");
			var elemTop = row.Element("Top");
			var elemHeight = row.Element("Height");
			var elemWidth = row.Element("Width");
			var elemPictureScale = row.Element("PictureScale");
			var xmlImage = row.Element("Picture")?.Element("Image");
			//丸めこみがたれるとだめ
			if (xmlImage == null)
			{
				// A field without Picture/Image aborts the load, with earlier fields left on the
				// canvas.
				throw new NullReferenceException();
			}
			var elemZOrder = row.Element("ZOrder");
			//それぞれ　インスタンス
			var imageBox = new FlexImage();

			#region それぞれ設定

			//幅
			if (elemWidth != null)
				imageBox.Width = TwipsUtils.ConvertTwipsToPixels(double.Parse(elemWidth.Value), MeasureDirection.Horizontal);
			//高さ
			if (elemHeight != null)
				imageBox.Height = TwipsUtils.ConvertTwipsToPixels(double.Parse(elemHeight.Value), MeasureDirection.Horizontal);
			//ZOrder
			Panel.SetZIndex(imageBox, elemZOrder == null ? 1 : int.Parse(elemZOrder.Value)); // none written: the report's default, 1
			// -- 画像
			var imageBytes = Convert.FromBase64String(xmlImage.Value);
			// The base64 text of the Image element is decoded, and the BitmapImage reads from a
			// MemoryStream over those bytes.
			var img = new System.Windows.Media.Imaging.BitmapImage();
			img.BeginInit();
			img.StreamSource = new MemoryStream(imageBytes);
			img.EndInit();
			imageBox.Source = img;
			// Uniform scales the picture to fit the control while keeping its aspect ratio.
			imageBox.Stretch = System.Windows.Media.Stretch.Uniform;
			imageBox.Tag = "画像";


			// --IndkCanvasにそれぞれのコントロールを貼り付け背景色の設定
			InkCanvasService.InkCanvasMain.Children.Add(imageBox);
			if (elemLeft != null)
			{
				//先に貼り付けたものより表面に出る順番　から考えると、背面に回す指定はできないっていう認識か？
				var left = TwipsUtils.ConvertTwipsToPixels(double.Parse(elemLeft.Value), MeasureDirection.Horizontal);
				// Converted from twips back to canvas pixels. A missing Left or Top leaves that
				// attached property unset.
				InkCanvas.SetLeft(imageBox, left);
			}
			if (elemTop != null)
			{
				var top = TwipsUtils.ConvertTwipsToPixels(double.Parse(elemTop.Value), MeasureDirection.Vertical);
				InkCanvas.SetTop(imageBox, top);
			}
#endregion

#region PictureScaleボタン指定
			//　DesignerのPictureScaleボタン指定
			if (elemPictureScale == null || elemPictureScale.Value == "" || elemPictureScale.Value == "Clip")
			{ imageBox.PictureScale = PictureScaleEnum.Clip; }
			else if (elemPictureScale.Value == "Scale")
			{ imageBox.PictureScale = PictureScaleEnum.Scale; }
			else if (elemPictureScale.Value == "Stretch")
			{ imageBox.PictureScale = PictureScaleEnum.Stretch; }
			else if (elemPictureScale.Value == "Tile")
			{ imageBox.PictureScale = PictureScaleEnum.Tile; }
			else if (elemPictureScale.Value == "Hide")
			{ imageBox.PictureScale = PictureScaleEnum.Hide; }
			else { throw new Exception("PictureScaleの指定が誤りです。"); }

#endregion

#region PictureScaleマウスポインタ指定
			//　マウスカーソル
			imageBox.PictureScale = imageBox.PictureScale;
#endregion
		}

		/// <summary>
		/// テキストボックスを生成
		/// </summary>
		/// <param name="row"></param>
		private void CreateFlexTextBoxFromXml(XElement row)
		{
			//'画像以外の項目を取得

			var elemName = row.Element("Name");
			// Every element of a TextField is optional. Missing ones get defaults that match what
			// the save side strips or writes back.
			var elemLeft = row.Element("Left");
			var elemTop = row.Element("Top");
			var elemHeight = row.Element("Height");
			var elemWidth = row.Element("Width");
			var elemForeColor = row.Element("ForeColor");
			var elemBackground = row.Element("Background");
			var elemAlign = row.Element("Align");
			var elemZOrder = row.Element("ZOrder");
			var xmlText = row.Element("Text");
			var elemText = xmlText?.Element("Value");
			var elemExpression = xmlText?.Element("Expression");
			var xmlFont = row.Element("Font");
			var elemWordWrap = row.Element("WordWrap");
			var elemLineSpacing = row.Element("LineSpacing");
			var elemWritingMode = row.Element("WritingMode");

			//それぞれ　インスタンス
			var textBox = new FlexTextBox();

			#region  それぞれ　設定
			//--幅
			if (elemWidth != null)
				textBox.Width = TwipsUtils.ConvertTwipsToPixels(double.Parse(elemWidth.Value), MeasureDirection.Horizontal);
			//--高さ
			if (elemHeight != null)
				textBox.Height = TwipsUtils.ConvertTwipsToPixels(double.Parse(elemHeight.Value), MeasureDirection.Vertical);
			//--テキスト
			try
			{
				// WPF's Name setter throws for strings that are not valid identifiers, for example
				// ones starting with a digit. Such a name is reported, the box stays unnamed and
				// loading continues.
				if (elemName != null)
					textBox.Name = elemName.Value;
			}
			catch (Exception)
			{
				DialogService.ShowErrorDialogOnWindow(elemName?.Value + "の名前を読み込むことはできませんでした。");
			}

			if (elemText != null)
				textBox.Text = elemText.Value;
			// When both a value and an expression exist, the expression wins and is shown with a
			// leading '='.
			if (elemExpression != null)
				textBox.Text = "=" + elemExpression.Value;
			//--ZOrder
			Panel.SetZIndex(textBox, elemZOrder == null ? 1 : int.Parse(elemZOrder.Value)); // none written: the report's default, 1

			//--配置(縦、横)

			if (elemAlign != null)
			{
				// Horizontal alignment comes from the prefix and vertical alignment from the
				// suffix. For example, "LeftTop" gives left and top, "CenterMiddle" centers both
				// ways, "RightBottom" gives right and bottom, and "General" gives left and top.
				var strAlign = elemAlign.Value;
				textBox.Align = InkCanvasService.AlignItems[strAlign];
				if (strAlign.StartsWith("Left") || strAlign == "General")
				{ textBox.TextAlignment = TextAlignment.Left; }
				else if (strAlign.StartsWith("Center"))
				{ textBox.TextAlignment = TextAlignment.Center; }
				else if (strAlign.StartsWith("Right"))
				{ textBox.TextAlignment = TextAlignment.Right; }
				if (strAlign.EndsWith("Top") || strAlign == "General")
				{ textBox.VerticalContentAlignment = VerticalAlignment.Top; }
				else if (strAlign.EndsWith("Middle"))
				{ textBox.VerticalContentAlignment = VerticalAlignment.Center; }
				else if (strAlign.EndsWith("Bottom"))
				{ textBox.VerticalContentAlignment = VerticalAlignment.Bottom; }
			}
			else
			{
				// A field without Align is shown as General.
				textBox.Align = InkCanvasService.AlignItems["General"];
			}

			//--フォント
			var fontName = "遊ゴシック";
			if (xmlFont != null)
			{
				var elemFontName = xmlFont.Element("Name");
				if (elemFontName != null)
				{
					fontName = elemFontName.Value;
				}
				var elemSize = xmlFont.Element("Size");
				var elemBold = xmlFont.Element("Bold");
				var fontSize = elemSize == null ? 9.5 : double.Parse(elemSize.Value);
				// Points to pixels, for example 9.5 × 96 / 72 ≈ 12.67 px, the inverse of the save
				// conversion.
				textBox.FontSize = fontSize * 96 / 72;
				textBox.IsBold = elemBold != null && bool.Parse(elemBold.Value);
			}
			textBox.FontFamily = new System.Windows.Media.FontFamily(fontName);

			//--文字色
			if (elemForeColor != null)
				textBox.Foreground = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#" + elemForeColor.Value));
			else
				textBox.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black); // none written: the report's default, Black
			//--　背景色
			if (elemBackground != null)
			{
				// Colors are stored as AARRGGBB hex without '#', for example "FFFFFF00" becomes
				// "#FFFFFF00", opaque yellow; ForeColor above is read the same way. A missing
				// Color child or "Transparent" gives a transparent brush.
				var xmlColor = elemBackground.Element("Color");
				// 無色透明の場合
				if (xmlColor == null || xmlColor.Value == "Transparent")
				{
					// Save writes this brush back as a color with alpha 0. An absent Background
					// element instead leaves a null brush, which save does not write.
					textBox.Background = System.Windows.Media.Brushes.Transparent;
				}
				else
					textBox.Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#" + xmlColor.Value));
			}
			else
				textBox.Background = null;

			// --折り返し
			textBox.WordWrap = elemWordWrap == null || bool.Parse(elemWordWrap.Value);
			// --行間隔
			textBox.LineSpacing = elemLineSpacing == null ? 100.0 : double.Parse(elemLineSpacing.Value);
			//--WritingMode -- 追加分
			textBox.WritingMode = elemWritingMode == null ? C1.Document.WritingMode.Horizontal
				: (C1.Document.WritingMode)Enum.Parse(typeof(C1.Document.WritingMode), elemWritingMode.Value);

			// --IndkCanvasにそれぞれのコントロールを貼り付け
			//--reportPreviewの反映
			textBox.AcceptsReturn = true;
			// AcceptsReturn lets the text hold line breaks.
			textBox.Tag = "テキスト";
			// The save side reads InkCanvasMain.Children in the order controls are added here.
			InkCanvasService.InkCanvasMain.Children.Add(textBox);
			if (elemLeft != null)
			{
				//先に貼り付けたものより表面に出る順番　から考えると、背面に回す指定はできないっていう認識か？
				//'20181026リサイズ
				var left = TwipsUtils.ConvertTwipsToPixels(double.Parse(elemLeft.Value), MeasureDirection.Horizontal);
				InkCanvas.SetLeft(textBox, left);
			}
			if (elemTop != null)
			{
				//'20181026リサイズ
				var top = TwipsUtils.ConvertTwipsToPixels(double.Parse(elemTop.Value), MeasureDirection.Vertical);
				InkCanvas.SetTop(textBox, top);
			}
#endregion
		}


		/// <summary>
		/// アプリケーション終了時の処理
		/// </summary>
		public void Closing()
		{
			// When the user chooses to save, Save may open the dialog, which can still be
			// cancelled.
			ConfirmSaveOnInkCanvasChange();
		}

		/// <summary>
		/// キャンバスが変更されて保存してない場合に保存確認を行う
		/// </summary>
		public void ConfirmSaveOnInkCanvasChange()
		{
			// Builds a report from the canvas without assigning ReportCurrent, so the check leaves
			// the open report untouched.
			var report = GetReportByInkcanvas();
			using var stream = new MemoryStream();
			report.Save(stream, true, true);
			// Read from a copy, since saving may close the stream.
			var content = ModifyReportString(XDocument.Load(new MemoryStream(stream.ToArray())).ToString());
			// With no baseline (nothing loaded or saved yet) the question is always asked, even
			// for an empty canvas.
			if (string.IsNullOrEmpty(flxrTextOnLoaded))
			{
				if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("保存しますか？", "保存", "キャンセル") == MessageBoxResult.OK)
				{
					Save();
				}
			}
			else if (flxrTextOnLoaded.Trim() != content.Trim())
			{
				// The texts are compared ignoring leading and trailing whitespace.
				if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("変更されています。保存しますか？", "保存", "キャンセル") == MessageBoxResult.OK)
				{
					Save();
				}
			}
		}

		/// <summary>
		/// どうやらVisualいに入っているコントロールは　Childrenとして取得できないらしい
		/// </summary>
		/// <param name="tgt"></param>
		public static void ShowVisualControls(System.Windows.DependencyObject tgt)
		{
			// Starts the walk at depth 0.
			ShowVisualControl(tgt);
		}

		/// <summary>
		/// Visual要素に入っている子コントロールを表示
		/// </summary>
		/// <param name="tgt"></param>
		/// <param name="position"></param>
		private static void ShowVisualControl(System.Windows.DependencyObject tgt, int position = 0)
		{
			//なぜか、WindowsFormsHostの下が見れん
			for (var i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(tgt); i++)
			{

				// Depth-first: each child is passed to ShowLog with its depth, then its own
				// children are walked at depth + 1.
				var currentChild = System.Windows.Media.VisualTreeHelper.GetChild(tgt, i);
				ShowLog(currentChild, position);
				//再帰的に子要素を確認する
				if (System.Windows.Media.VisualTreeHelper.GetChildrenCount(currentChild) > 0)
				{
					var next = position + 1;
					ShowVisualControl(currentChild, next);
				}
			}
		}

		/// <summary>
		/// ログ表示
		/// </summary>
		/// <param name="tgt"></param>
		/// <param name="position"></param>
		private static void ShowLog(System.Windows.DependencyObject tgt, int position = 0)
		{
			var strArrow = (string?)null;
			var strType = tgt.ToString();
			for (var i = 0; i < position; i++)
			{
				// One tab per depth level, for example two tabs at depth 2.
				strArrow += "\t";
			}
		}

		private void ShowVisualTreeButton_Click(object sender, RoutedEventArgs e)
		{
		}

		public static XDocument Serialize<T>(T value)
		{
			var xmlSerializer = new XmlSerializer(typeof(T));
			var doc = new XDocument();

			// Disposing the writer flushes the serialized content into doc before it is returned.
			using (var writer = doc.CreateWriter())
			{
				xmlSerializer.Serialize(writer, value);
			}
			return doc;
		}



		/// <summary>
		/// メモリストリーム比較
		/// </summary>
		/// <param name="ms1"></param>
		/// <param name="ms2"></param>
		/// <returns></returns>
		private static bool CompareMemoryStreams(MemoryStream ms1, MemoryStream ms2)
		{
			// Different lengths return false at once. Otherwise ToArray copies each whole stream
			// regardless of Position, and the bytes are compared in order.
			if (ms1.Length != ms2.Length)
			{
				return false;
			}
			ms1.Position = 0;
			ms2.Position = 0;
			var array1 = ms1.ToArray();
			var array2 = ms2.ToArray();
			return array1.SequenceEqual(array2);
		}

		/// <summary>
		/// Bitmapelement変換
		/// </summary>
		/// <param name="base64"></param>
		/// <returns></returns>
		private System.Windows.Media.Imaging.BitmapSource Base64ToImage(string base64)
		{
			var img = System.Convert.FromBase64String(base64);

			using MemoryStream ms = new MemoryStream(img);
			// The frame is created from a memory stream over the decoded bytes.
			var imgFrame = System.Windows.Media.Imaging.BitmapFrame.Create(ms);
			return imgFrame;
		}

		private System.Windows.Media.ImageSource LoadImagesMemoryNoLeaks(string fileName)
		{
			//the using statement automatically call dispose to close resource and dispose stream buffer
			System.Windows.Media.ImageSource tempBitmap;
			// Disposing this Bitmap at the end of the using releases the source file. The pixels
			// are first drawn into a second Bitmap of the same size, so the result does not depend
			// on the first one.
			using (var bitmap = new System.Drawing.Bitmap(fileName))
			{
				//get width and height before copying from the original
				//代入
				int width = bitmap.Width;
				int height = bitmap.Height;
				System.Drawing.Bitmap bitmap2 = new System.Drawing.Bitmap(width, height);

				//copy image data from orginal to new copy to remove any file data
				System.Drawing.Graphics.FromImage(bitmap2).DrawImage(bitmap, 0, 0, width, height);
				// GetHbitmap creates a GDI handle. DeleteObject in the finally block frees it even
				// when creating the source throws.
				System.IntPtr hBitmap = bitmap2.GetHbitmap();
				try
				{
					tempBitmap = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap,
						IntPtr.Zero,
						System.Windows.Int32Rect.Empty,
						System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
				}
				finally
				{
					DeleteObject(hBitmap);
				}
			}
			return tempBitmap;
		}

		public string FixBase64ForImage(string Image)
		{
			// The capacity equals the input length, since removal never lengthens the text. CRLF
			// pairs and spaces are removed, for example "ab\r\ncd ef" becomes "abcdef"; a lone
			// '\n' or a tab remains.
			var sbText = new System.Text.StringBuilder(Image, Image.Length);
			sbText.Replace("\r\n", string.Empty);
			sbText.Replace(" ", string.Empty);
			return sbText.ToString();
		}

		/// <summary>
		/// Convert BitmapSource to Bitmap
		/// </summary>
		/// <param name="srs"></param>
		/// <returns></returns>
		public static System.Drawing.Bitmap BitmapSourceToBitmap(System.Windows.Media.Imaging.BitmapSource srs)
		{
			int width = srs.PixelWidth;
			int height = srs.PixelHeight;
			// Converted to Bgra32 first, so the copied bytes match Format32bppArgb, which stores
			// B, G, R, A in memory order.
			var converted = new System.Windows.Media.Imaging.FormatConvertedBitmap(srs, System.Windows.Media.PixelFormats.Bgra32, null, 0);
			// (32 + 7) / 8 = 4 bytes per pixel. A 100-pixel-wide image gives a stride of 400 and a
			// buffer of height × 400 bytes.
			int stride = width * ((converted.Format.BitsPerPixel + 7) / 8);
			nint ptr = IntPtr.Zero;

			try
			{
				ptr = Marshal.AllocHGlobal(height * stride);
				converted.CopyPixels(new System.Windows.Int32Rect(0, 0, width, height), ptr, height * stride, stride);
				using var btm = new System.Drawing.Bitmap(width, height, stride, System.Drawing.Imaging.PixelFormat.Format32bppArgb, ptr);
				// Clone the bitmap so that we can dispose it and
				// release the unmanaged memory at ptr
				return new System.Drawing.Bitmap(btm);
			}
			finally
			{
				// The check covers AllocHGlobal throwing before ptr was assigned.
				if (ptr != IntPtr.Zero)
					Marshal.FreeHGlobal(ptr);
			}
		}

		#region IDisposable Support
		private bool disposedValue;

		protected virtual void Dispose(bool disposing)
		{
			// disposedValue makes repeated Dispose calls do nothing.
			if (!disposedValue)
			{
				if (disposing)
				{
					this.InkCanvasService?.Dispose();
					// Dropping the callbacks means this object no longer holds the delegates it
					// was given.
					this.SetInkCanvasControlList = null;
					this.SetLayoutOnCurrentReport = null;
				}

				disposedValue = true;
			}
		}
		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		public void DisposeBeforeLoad()
		{
		}
		#endregion
	}
}
