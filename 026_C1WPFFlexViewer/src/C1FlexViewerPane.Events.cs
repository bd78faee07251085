using System;
using System.ComponentModel;

using C1.WPF.Document;

namespace C1.WPF.FlexViewer
{
	partial class C1FlexViewerPane
	{
		#region Event events.

		public event PropertyChangedEventHandler PropertyChanged;
		protected internal virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Occurs when the Viewer notifies that the user has requested the Open command via
		/// the corresponding command button in the viewer UI.
		/// </summary>
		public event EventHandler<EventArgs> OpenAction;
		protected internal virtual void OnOpenAction(EventArgs e)
		{
			if (OpenAction != null)
				OpenAction(this, e);
		}

		/// <summary>
		/// Occurs when the Viewer notifies that the user has requested the close command when the
		/// <see cref="CloseActionEnabled"/> property is <c>true</c>.
		/// </summary>
		public event EventHandler<EventArgs> CloseAction;
		protected internal virtual void OnCloseAction(EventArgs e)
		{
			if (CloseAction != null)
				CloseAction(this, e);
		}

		/// <summary>
		/// Occurs when the user right-clicks the viewer to display a context menu.
		/// </summary>
		public event EventHandler<ContextMenuPopupEventArgs> ContextMenuPopup;
		/// <summary>
		/// Coordinates from the mouse are converted to device-independent units by the display
		/// scale; keyboard calls carry no position.
		/// </summary>
		protected internal virtual void OnContextMenuPopup(bool fromKeyboard, int x, int y)
		{
			pb();

			ContextMenuPopupEventArgs e;
			if (!fromKeyboard)
				e = new ContextMenuPopupEventArgs(x / global::b.n, y / global::b.n);
			else
				e = new ContextMenuPopupEventArgs();

			if (ContextMenuPopup != null)
				ContextMenuPopup(this, e);
		}

		internal bool HasContextMenuPopupHandlers()
		{
			return ContextMenuPopup != null;
		}

		/// <summary>
        /// Occurs when a long-running operation such as a find operation is ongoing.
        /// </summary>
        public event C1.WPF.Document.LongOperationEventHandler LongOperation;
		/// <summary>
		/// A cancel request cancels the next cancellable step; a step that cannot be cancelled
		/// clears the request and is passed to handlers as usual.
		/// </summary>
		protected virtual void OnLongOperation(C1.WPF.Document.LongOperationEventArgs e)
		{
			if (po)
				return;

			if (_longOperationCanceled)
			{
				if (e.CanCancel)
				{
					e.Cancel = true;
					return;
				}
				_longOperationCanceled = false;
				OnPropertyChanged("LongOperationCanceled");
			}

			if (LongOperation != null)
				LongOperation(this, e);
		}

		/// <summary>
		/// Occurs when an operation triggered by a viewer command reports an error.
		/// </summary>
		public event EventHandler<OperationErrorEventArgs> OperationError;
		/// <summary>
		/// Unhandled errors are rethrown when the arguments ask for it, otherwise shown in the
		/// status text; nothing is raised after the template is unloaded.
		/// </summary>
		protected internal virtual void OnOperationError(OperationErrorEventArgs e)
		{
			if (po)
				return;

			if (OperationError != null)
				OperationError(this, e);

			if (!e.Handled)
			{
				if (e.ThrowException)
					throw e.Exception;

				StatusText = e.StatusText;
			}
		}
		
		/// <summary>
		/// Occurs when the viewer notifies that a search action has occurred and can be handled,
		/// generally by displaying information about the search actions to the end user.
		/// </summary>
		public event EventHandler<SearchActionEventArgs> SearchAction;
		protected internal virtual void OnSearchAction(SearchActionEventArgs e)
		{
			if (SearchAction != null)
				SearchAction(this, e);
		}

		/// <summary>
		/// Occurs when a C1Hyperlink within a document has been clicked.
		/// </summary>
		public event EventHandler<HyperlinkClickedEventArgs> HyperlinkClicked;
		protected internal virtual void OnHyperlinkClicked(HyperlinkClickedEventArgs e)
		{
			if (HyperlinkClicked != null)
				HyperlinkClicked(this, e);
		}

		/// <summary>
		/// Occurs when a mouse moves over C1Hyperlink within a document.
		/// </summary>
		public event EventHandler<HyperlinkHoveredEventArgs> HyperlinkHovered;
		protected internal virtual void OnHyperlinkHovered(HyperlinkHoveredEventArgs e)
		{
			if (HyperlinkHovered != null)
				HyperlinkHovered(this, e);
		}

		/// <summary>
		/// Occurs when the user clicks a node in the Outline view.
		/// </summary>
		public event EventHandler<OutlineClickedEventArgs> OutlineClicked;
		protected internal virtual void OnOutlineClicked(OutlineClickedEventArgs e)
		{
			if (OutlineClicked != null)
				OutlineClicked(this, e);
		}
		#endregion
	}
}
