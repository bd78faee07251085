/*
 * Builds the report window from a report layout stream and binds one of several external data
 * sources to the report. A caller sets the public properties and then calls AfterInitialize. That
 * binds the recordset and substitutes placeholder terms into the layout text, giving the stream
 * every later load reads. When the window loads, the report names found in that stream fill the
 * viewer's combo box. Each committed selection reloads the chosen report, rebinds the data source
 * and shows it in the viewer.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Document;
using C1.WPF.FlexReport;
using Prisarix.Utility;

namespace Prisarix.ReportExport
{
	/// <summary>
	/// Report.xaml の相互作用ロジック
	/// </summary>
	public partial class Report : Window
	{
		// External data sources
		public GroupDataSource groupListSource { get; set; }
		public PersonDataSource personListSource { get; set; }
		public InfoADataSource infoAListSource { get; set; }
		public InfoBDataSource infoBListSource { get; set; }
		/// <summary>
		/// Read once by ReplaceTerm, which closes its reader and with it this stream, so it cannot
		/// be read a second time.
		/// </summary>
		public System.IO.MemoryStream fileObjSr { get; set; }
		/// <summary>
		/// Picks which source becomes the recordset; a value matching no branch leaves the
		/// recordset unset.
		/// </summary>
		public 書類出力元 開いた時の書類出力元 { get; set; }
		public int LabelOffset { get; set; }

		/// <summary>
		/// Layout text after substitution; while it is empty, ReportCombo_SelectionCommitted does
		/// nothing.
		/// </summary>
		private string _reportFlxrText = "";

		/// <summary>Holds the actual report data.</summary>
		private C1FlexReport _flexReport;
		/// <summary>Holds a copy in memory of the report file.</summary>
		private Stream _reportStream;
		/// <summary>DB Entities</summary>
		private PrisarixEntities context = PrisarixEntities.Create();

		/// <summary>
		/// The window starts hidden and becomes visible only in Window_Loaded, after it has been
		/// positioned.
		/// </summary>
		public Report()
		{
			InitializeComponent();

			// create report
			_flexReport = new C1FlexReport();
			this.Loaded += ViewerPage_Loaded;

			this.Visibility = Visibility.Hidden;

			// 基本ウィンドウ初期位置
			WindowStartupLocation = WindowStartupLocation.CenterScreen;
		}

		/// <summary>
		/// Must run after the public properties are set and before the window loads, because
		/// LoadReportList reads the stream that ReplaceTerm builds here.
		/// </summary>
		public void AfterInitialize()
		{
			// external data
			if (開いた時の書類出力元 == 書類出力元.GroupList || 開いた時の書類出力元 == 書類出力元.Group) {
				// The same binding is applied again after each report load in
				// ReportCombo_SelectionCommitted.
				_flexReport.DataSource.Recordset = this.groupListSource;
				_flexReport.LabelOffset = this.LabelOffset;
			} else if (開いた時の書類出力元 == 書類出力元.PersonList || 開いた時の書類出力元 == 書類出力元.Person) {
				_flexReport.DataSource.Recordset = this.personListSource;
			} else if (開いた時の書類出力元 == 書類出力元.InfoAList || 開いた時の書類出力元 ==書類出力元.InfoA) {
				_flexReport.DataSource.Recordset = this.infoAListSource;
			} else if (開いた時の書類出力元 == 書類出力元.InfoBList || 開いた時の書類出力元 == 書類出力元.InfoB) {
				_flexReport.DataSource.Recordset = this.infoBListSource;
			}

			ReplaceTerm();
		}

		private void ReplaceTerm()
		{
			StreamReader streamReader = new StreamReader(fileObjSr);

			_reportFlxrText = streamReader.ReadToEnd();
			streamReader.Close();

			// Placeholders appear as &lt;&lt;term&gt;&gt; because the layout text is XML-escaped;
			// the lazy match stops at the first closing pair.
			foreach(System.Text.RegularExpressions.Match match in System.Text.RegularExpressions.Regex.Matches(_reportFlxrText, @"&lt;&lt;.+?&gt;&gt;")) {
				string keyword = match.Value;
				// Strips the four-character escaped brackets on each side, e.g.
				// "&lt;&lt;Name&gt;&gt;" (18 chars) yields the 4-char "Name".
				string befRepTerm = keyword.Substring("&lt;&lt;".Length, keyword.Length - ("&lt;&lt;&gt;&gt;".Length));
				// A placeholder whose term is not a key of 置換用語 is left as it is.
				string aftRepTerm;
				if (!SettingInfo.GetInstance.置換用語.TryGetValue(befRepTerm, out aftRepTerm)) {
					continue;
				}
				// Replace changes every occurrence at once, so a later match of the same
				// placeholder finds nothing left to replace.
				_reportFlxrText = _reportFlxrText.Replace(keyword, aftRepTerm);
			}

			// This stream serves both listing report names and each later load.
			_reportStream = GenerateStreamFromString(_reportFlxrText);
		}

		private void ViewerPage_Loaded(object sender, RoutedEventArgs rea)
		{
			// Detaching keeps the list from being filled twice if Loaded fires again.
			this.Loaded -= ViewerPage_Loaded;
			LoadReportList();
		}

		void LoadReportList()
		{
			string[] rptList = C1FlexReport.GetReportList(_reportStream);
			var reportCombo = fv.DocumentListCombo;
			var comboItemsList = reportCombo.Items;
			for (int i = 0; i < rptList.Length; i++) {
				comboItemsList.Add(rptList[i]);
			}
			// Attached before SelectedIndex is set, so a commit raised by that first selection is
			// handled.
			reportCombo.SelectionCommitted += ReportCombo_SelectionCommitted;
			reportCombo.SelectedIndex = 0;
		}

		void ReportCombo_SelectionCommitted(object sender, C1.WPF.PropertyChangedEventArgs<object> e)
		{
			if (_flexReport.IsBusy || _flexReport.IsDisposed) {
				return;
			}

			if (string.IsNullOrEmpty(_reportFlxrText)) {
				return;
			}

			// select the new report from the list
			string reportName = fv.DocumentListCombo.SelectedItem as string;
			if (!string.IsNullOrEmpty(reportName)) {
				fv.DocumentSource = null;
				// load report from stream
				_reportStream.Seek(0, SeekOrigin.Begin);
				_flexReport.Load(_reportStream, reportName);
			}

			// external data
			if (開いた時の書類出力元 == 書類出力元.GroupList || 開いた時の書類出力元 == 書類出力元.Group) {
				_flexReport.DataSource.Recordset = this.groupListSource;
				_flexReport.LabelOffset = this.LabelOffset;
			} else if (開いた時の書類出力元 == 書類出力元.PersonList || 開いた時の書類出力元 == 書類出力元.Person) {
				_flexReport.DataSource.Recordset = this.personListSource;
			} else if (開いた時の書類出力元 == 書類出力元.InfoAList || 開いた時の書類出力元 == 書類出力元.InfoA) {
				_flexReport.DataSource.Recordset = this.infoAListSource;
			} else if (開いた時の書類出力元 == 書類出力元.InfoBList || 開いた時の書類出力元 == 書類出力元.InfoB) {
				_flexReport.DataSource.Recordset = this.infoBListSource;
			}

			// The viewer gets a document only when a report name was selected.
			if (!string.IsNullOrEmpty(reportName)) {
				// show the report
				fv.DocumentSource = _flexReport;
				fv.FocusPane();
			}
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// Manual placement lets WindowsUtils set the location without the centred start
			// location taking over.
			WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
			var activeScreen = WindowsUtils.GetScreenOfWindow(this);
			WindowsUtils.SetWindowLocationAndSizeOnLoopCount(this, activeScreen.WorkingArea, double.NaN, double.NaN);

			// Shown only now, because the constructor hid the window until it was placed.
			this.Visibility = Visibility.Visible;
		}

		/// <summary>
		/// The writer is flushed but not disposed, since disposing it would close the stream;
		/// resetting Position to zero lets readers start at the first byte.
		/// </summary>
		public static Stream GenerateStreamFromString(string s)
		{
			MemoryStream stream = new MemoryStream();
			StreamWriter writer = new StreamWriter(stream);
			writer.Write(s);
			writer.Flush();
			stream.Position = 0;
			return stream;
		}
	}
}
