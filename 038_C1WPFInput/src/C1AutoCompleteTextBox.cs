using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using C1.CodeGeneration;
using C1.WPF.Core;

namespace C1.WPF.Input {
	/// <summary>
	/// Represents text box control that provides auto-suggest functionality.
	/// </summary>
	[C1Control, LicenseProvider(typeof(SA3.SA3LicenseProvider))]
	public class C1AutoCompleteTextBox : C1TextBox, IDependencyObject {
		string _autoCompleteText = "";
		[C1DependencyProperty]
		TimeSpan _delay = TimeSpan.FromMilliseconds(200);
		SemaphoreSlim _autoCompleteSemaphore = new SemaphoreSlim(1);

		TextBlock _autoCompleteTextBlock;
		ScrollViewer _autoCompleteScrollViewer;
		bool _afterAutoComplete;

		private const string ContentScrollViewerPartName = "PART_ContentHost";

		static C1AutoCompleteTextBox() {
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(C1AutoCompleteTextBox), new FrameworkPropertyMetadata(typeof(C1AutoCompleteTextBox)));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="C1AutoCompleteTextBox"/> class.
		/// </summary>
		public C1AutoCompleteTextBox() {
			SA3.LicenseHelper.Validate(typeof(C1AutoCompleteTextBox), this);
			InitializeModel();
		}

		#region Public API and Events

		/// <summary>
		/// Occurs when the text changes.
		/// </summary>
		public event EventHandler<TextBoxAutoCompleteEventArgs> AutoComplete;

		/// <summary>
		/// Identifies the <see cref="C1AutoCompleteTextBox.Delay"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty DelayProperty = DependencyPropertyEx.Register<C1AutoCompleteTextBox, TimeSpan>(
			nameof(Delay),
			TimeSpan.FromMilliseconds(200),
			null,
			(c, o, n) => { },
			null,
			false);

		/// <summary>
		/// Gets or sets the delay after each key press before auto complete text is suggested.
		/// </summary>
		public TimeSpan Delay {
			get {
				return (TimeSpan)GetValue(DelayProperty);
			}
			set {
				SetValue(DelayProperty, value);
			}
		}

		/// <summary>
		/// Gets the auto complete text suggested from auto complete process.
		/// </summary>
		public string AutoCompleteText {
			get {
				return _autoCompleteText;
			}
			private set {
				if (_autoCompleteText != value) {
					_autoCompleteText = value;
					OnPropertyChanged(nameof(AutoCompleteText));
					OnPropertyChanged(nameof(IsPlaceholderVisible));
				}
			}
		}

		/// <inheritdoc />
		public override bool IsPlaceholderVisible {
			get {
				return string.IsNullOrEmpty(Text) && string.IsNullOrEmpty(AutoCompleteText);
			}
		}

		/// <summary>
		/// Accept auto complete text that has been suggested.
		/// </summary>
		public void Complete() {
			Text = Text + AutoCompleteText;
		}

		/// <summary>
		/// Runs after every keystroke, so several calls can be pending at once. Only the call whose
		/// text still matches Text after the delay goes on, which drops stale requests.
		/// </summary>
		async void OnAutoComplete(string text) {
			var acquired = false;
			try {
				await Task.Delay(Delay);
				if (text != Text) {
					return;
				}
				// The semaphore lets only one handler round run at a time. The text is checked
				// again because it may have changed while this call waited.
				await _autoCompleteSemaphore.WaitAsync();
				acquired = true;
				if (text != Text) {
					return;
				}
				var e = new TextBoxAutoCompleteEventArgs(text, System.Threading.CancellationToken.None);
				OnAutoComplete(e);
				// Handlers may defer the result, so nothing is applied until all deferrals finish.
				await e.WaitDeferralsAsync();
				if (text != Text) {
					return;
				}
				// We dont want to trigger autocomplete when we are setting away text.
				try {
					_afterAutoComplete = true;
					// Handlers may rewrite e.Text. Setting it with the flag raised keeps
					// OnTextChanged from starting another round.
					Text = e.Text;
				} finally {
					_afterAutoComplete = false;
				}
				// A null suggestion is stored as empty so that the Length and StartsWith calls
				// elsewhere never meet null.
				AutoCompleteText = e.AutoComplete ?? "";
				UpdateAutoCompleteText();
				UpdatePlaceholderText();
			} finally {
				if (acquired) {
					_autoCompleteSemaphore.Release();
				}
			}
		}

		internal void OnAutoComplete(TextBoxAutoCompleteEventArgs e) {
			AutoComplete?.Invoke(this, e);
		}

		void UpdateAutoCompleteText() {
			if (_autoCompleteTextBlock != null) {
				var fString = new C1.WPF.Core.FormattedString();
				// The typed text is drawn transparent so that it takes up the same width as in the
				// editor. The suggestion then starts right after the caret position.
				fString.AddSpan(Text,
					BrushEx.Transparent,  // Set text span to transparent, so that the previously typed text is not displayed.
					null
				);
				fString.AddSpan(AutoCompleteText, null, null);
				_autoCompleteTextBlock.SetFormattedText(fString);
				_autoCompleteTextBlock.Visibility = Visibility.Visible;
			}
		}

		void UpdatePlaceholderText() {
		}
		#endregion

		internal void SetText(string text, bool skipAutoComplete) {
			_afterAutoComplete = skipAutoComplete;
			Text = text;
			_afterAutoComplete = false;
		}

		protected override void OnTextChanged(TextChangedEventArgs e) {
			// We dont want to trigger auto-complete when the text is set by Completion.
			if (_afterAutoComplete) {
				// Keeps the caret at the end after text is set without starting a new round.
				SelectionStart = Text.Length;
				return;
			}
			var tmpText = Text;
			var selStart = tmpText.Length;
			// Any edit other than a single change drops the suggestion.
			if (e.Changes.Count != 1) { // e.Changes > 1 means the previously typed text is being replaced with new text.
				AutoCompleteText = "";
			} else {
				// subtrace the change in current TextBox text.
				var oldTextLength = selStart + e.Changes.ElementAt(0).RemovedLength - e.Changes.ElementAt(0).AddedLength;
				// Only growth is handled here. A shrinking single change leaves the suggestion as
				// it is, and Backspace has already adjusted it in OnPreviewKeyDown.
				if (selStart > oldTextLength) {
					// User typed in new text. Text is inserted or appended.
					if (AutoCompleteText.Length > 0 && AutoCompleteText.StartsWith(tmpText.Substring(oldTextLength, selStart - oldTextLength))) {
						// If new text is same or prefix of AutoCompleteText, we dont have to ask for autocompleteText when text changes.
						AutoCompleteText = AutoCompleteText.Substring(selStart - oldTextLength);
					} else {
						AutoCompleteText = "";
					}
				}
			}

			UpdateAutoCompleteText();

			base.OnTextChanged(e);
			// A new request is started even when the suggestion was just trimmed.
			OnAutoComplete(Text);
		}

		void OnContentScrollChanged(object sender, ScrollChangedEventArgs e) {
			// Both offsets are copied over so the overlay matches the editor in both directions.
			double verticalOffset = e.VerticalOffset;
			double horizontalOffset = e.HorizontalOffset;
			_autoCompleteScrollViewer.ScrollToVerticalOffset(verticalOffset);
			_autoCompleteScrollViewer.ScrollToHorizontalOffset(horizontalOffset);
		}

		protected override void OnPreviewKeyDown(KeyEventArgs e) {
			if (e.Key == Key.Back && AutoCompleteText.Length > 0) {
				// If BackSpace is pressed, we shall prefix last char (or selected char) to the AutoCompleteText.
				var deleteCharCount = Math.Max(1, SelectionLength);
				// A character is given back to the suggestion only when the deletion ends at the
				// end of the text and some text will remain. Otherwise the suggestion is cleared.
				if (Text.Length > deleteCharCount && (SelectionStart + SelectionLength) == Text.Length) {
					AutoCompleteText = Text.Substring(Text.Length - deleteCharCount, deleteCharCount) + AutoCompleteText;
				} else {
					//   if there is no text left, we do not have to show autocomplete text now.
					AutoCompleteText = "";
				}
			}
			// Complete typing when right arrow is pressed and cursor is present at the last index of available text.
			// if AcceptReturn set as false, press Enter Key to complete. 2018/9/27
			if ((e.Key == Key.Right && AutoCompleteText.Length > 0 && SelectionStart == Text.Length && SelectionLength == 0) ||
				(!AcceptsReturn && e.Key == Key.Enter && AutoCompleteText.Length > 0)) {
				Complete();
				// move cursor to end
				SelectionStart = Text.Length;
			}

			// The base handler still runs after a completion, so the key goes on to its normal
			// handling.
			base.OnPreviewKeyDown(e);

		}

		/// <inheritdoc/>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			IsUIInitialized = true;
			InitializeUI();
		}

		/// <inheritdoc/>
		protected override void Dispose(bool disposing) {
			if (!IsDisposed) {
				if (disposing && IsUIInitialized) {
					IsUIInitialized = false;
				}
			}
			base.Dispose(disposing);
		}

		private bool IsUIInitialized { get; set; }

		void InitializeModel() {
		}

		void InitializeUI() {
			// The template must supply a ScrollViewer named "AutoComplete" and a content host
			// part. If either is missing, a null reference is thrown here.
			_autoCompleteScrollViewer = GetTemplateChild("AutoComplete") as ScrollViewer;
			_autoCompleteScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
			_autoCompleteScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
			_autoCompleteScrollViewer.BorderThickness = ThicknessEx.Create(0);
			_autoCompleteTextBlock = new TextBlock();
			_autoCompleteTextBlock.Margin = ThicknessEx.Create(2, 0, 0, 0);
			_autoCompleteScrollViewer.Content = _autoCompleteTextBlock;
			(GetTemplateChild(ContentScrollViewerPartName) as ScrollViewer).ScrollChanged += OnContentScrollChanged;
		}
	}

	/// <summary>
	/// Provide arguments with auto complete information for <see cref="C1AutoCompleteTextBox.AutoComplete"/>
	/// event. <see cref="Text"/> contains the current text for calculating the auto complete suggestion,
	/// and the suggestion should be available in <see cref="AutoComplete"/> property.
	/// </summary>
	public class TextBoxAutoCompleteEventArgs : AsyncEventArgs {
		internal TextBoxAutoCompleteEventArgs(string text, System.Threading.CancellationToken cancellationToken) : base(cancellationToken) {
			this.Text = text;
		}
		/// <summary>
		/// Gets the text for autocomplete calculation.
		/// </summary>
		public string Text { get; set; }

		/// <summary>
		/// Sets or gets the autocomplete result.
		/// </summary>
		public string AutoComplete { get; set; }
	}
}
